/*
 * Checks DataBaseOperations against a Returns table that the constructor rebuilds before each
 * test, holding Filed timestamps either side of the range ends.
 */
using System;
using System.Data.OleDb;
using Xunit;

namespace TaxDeserializer
{
    public class DataBaseOperationsTests
    {
        public DataBaseOperationsTests()
        {
            using var connection = new OleDbConnection("Data Source=Midl.accdb");
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = "DROP TABLE IF EXISTS Returns; CREATE TABLE Returns (Number, Filed)";
            command.ExecuteNonQuery();
            command.CommandText = "INSERT INTO Returns (Filed) VALUES (@filed)";
            // One parameter is reused: each loop pass sets its value and runs the insert, leaving
            // Number null.
            var filed = command.Parameters.AddWithValue("@filed", "");
            foreach (var day in new[] { "2024-01-04 23:59:59", "2024-01-05 00:00:00", "2024-01-31 23:59:59", "2024-02-01 00:00:00" })
            {
                filed.Value = day;
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void GetDataTableRenamesColumnsByPosition()
        {
            // With only one name given, the first column is renamed and the second keeps Filed.
            var table = DataBaseOperations.GetDataTable("SELECT * FROM Returns", new[] { "No" });

            Assert.Equal("No", table.Columns[0].ColumnName);
            Assert.Equal("Filed", table.Columns[1].ColumnName);
        }

        [Fact]
        public void DateRangeCoversBothEndDays()
        {
            // The start at 15:30 must widen to midnight and the midnight end to the day's end, so
            // both boundary rows match while the Jan 4 and Feb 1 rows fall outside.
            var table = DataBaseOperations.GetDataTable("SELECT Filed FROM Returns WHERE Filed BETWEEN " + DataBaseOperations.DbFriendlyDateFrom(new DateTime(2024, 1, 5, 15, 30, 0)) + " AND " + DataBaseOperations.DbFriendlyDateTo(new DateTime(2024, 1, 31)));

            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("2024-01-05 00:00:00", table.Rows[0][0]);
            Assert.Equal("2024-01-31 23:59:59", table.Rows[1][0]);
        }
    }
}
