// Stand-in for the Access database engine's OLE DB provider: it hands the queries to SQLite.
using System.Globalization;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection : SqliteConnection
    {
        public OleDbConnection(string connectionString)
            : base(Regex.Replace(connectionString, "Provider=[^;]*;?", ""))
        {
        }

        public new OleDbCommand CreateCommand() => new OleDbCommand { Connection = this };
    }

    internal class OleDbCommand : SqliteCommand
    {
        public override string CommandText
        {
            // Unlike OleDb, which sends text unchanged, this rewrites each #date# literal as a
            // quoted timestamp string.
            set { base.CommandText = Regex.Replace(value, "#([^#]*)#", m => DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture).ToString(@"\'yyyy-MM-dd HH:mm:ss\'", CultureInfo.InvariantCulture)); }
        }
    }

    internal class OleDbDataAdapter : Common.DbDataAdapter
    {
        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }
    }
}
