/*
 * Runs text queries against the OLE DB database named in application configuration, returning rows
 * as a DataTable with optional positional column renaming, and builds #-delimited date literals
 * bounding a whole day.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Configuration;
using System.Globalization;

namespace TaxDeserializer
{
    internal class DataBaseOperations
    {
        private static readonly string ConnectionString = ConfigurationManager.ConnectionStrings["MidlDatabaseConnectionString"].ToString();
        /// <summary>
        /// Shared by all calls, which therefore must not overlap: opening it while it is already
        /// open throws.
        /// </summary>
        private static readonly OleDbConnection connection = new OleDbConnection(ConnectionString);

        internal static DataTable GetDataTable(string query, string[] Headername = null)
        {
            connection.Open();
            try
            {
                OleDbCommand Command = connection.CreateCommand();
                Command.CommandType = CommandType.Text;
                Command.CommandText = query;
                Command.ExecuteNonQuery();

                using (DataTable dtReturn = new DataTable())
                {
                    using (OleDbDataAdapter da = new OleDbDataAdapter(Command))
                    {
                        da.Fill(dtReturn);
                    }
                    // Columns beyond Headername's length keep their database names, because the
                    // index error is swallowed.
                    if (dtReturn.Columns.Count > 0 && Headername != null)
                    {
                        try
                        {
                            for (int i = 0; i < dtReturn.Columns.Count; i++)
                            {
                                if (!DBNull.Value.Equals(dtReturn.Columns[i].ColumnName))
                                    dtReturn.Columns[i].ColumnName = Headername[i];
                                else
                                    dtReturn.Columns[i].ColumnName = "";
                            }
                        }
                        catch { }
                    }


                    return dtReturn;
                }
            }
            finally
            {
                // Runs even when the query throws, so the next call can reopen the shared
                // connection.
                connection.Close();
            }
        }

        public static string DbFriendlyDateFrom(DateTime PassedDateTime)
        {
            // Invariant culture keeps the literal independent of regional settings; midnight marks
            // the day's start.
            return "#" + PassedDateTime.ToString("M/dd/yyyy", CultureInfo.InvariantCulture) + " 00:00:00#";
        }
        public static string DbFriendlyDateTo(DateTime PassedDateTime)
        {
            // Ends at the last second, so From and To together cover one whole day inclusively.
            return "#" + PassedDateTime.ToString("M/dd/yyyy", CultureInfo.InvariantCulture) + " 23:59:59#";
        }
    }
}
