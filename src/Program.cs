/*
 * Runs a query given on the command line and prints the resulting table as tab-separated text,
 * header first.
 */
using System;
using System.Data;
using System.Linq;

namespace TaxDeserializer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // With dates, args[0] is a format string whose {0} and {1} receive the converted
            // args[2] and args[3].
            var query = args.Length > 2 ? string.Format(args[0], DataBaseOperations.DbFriendlyDateFrom(DateTime.Parse(args[2])), DataBaseOperations.DbFriendlyDateTo(DateTime.Parse(args[3]))) : args[0];
            var table = DataBaseOperations.GetDataTable(query, args.Length > 1 ? args[1].Split(',') : null);
            Console.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>()));
            foreach (DataRow row in table.Rows)
                Console.WriteLine(string.Join("\t", row.ItemArray));
        }
    }
}
