// Stand-in for the CMADODB5 connection component: runs the SQL on the PostgreSQL server at serverName and
// serverPort through Npgsql. A failure returns null with its message in ErrorMessage; so does a statement
// that returns no rowset, with no message.
using System;
using System.Data;
using ADODB;
using Npgsql;

namespace CMADODB5
{
    public class CMConnection
    {
        public string ErrorMessage { get; private set; }

        public Recordset CMExecuteOLEDB(ref string productDefCode, string serverName, string serverPort, string sqlCommandText)
        {
            ErrorMessage = null;
            try
            {
                var builder = new NpgsqlConnectionStringBuilder { Host = serverName, Port = int.Parse(serverPort) };
                using var connection = new NpgsqlConnection(builder.ConnectionString);
                connection.Open();
                using var reader = new NpgsqlCommand(sqlCommandText, connection).ExecuteReader();
                if (reader.FieldCount == 0)
                {
                    return null;
                }

                var table = new DataTable();
                for (int i = 0; i < reader.FieldCount; i++)
                {
                    table.Columns.Add(reader.GetName(i), reader.GetFieldType(i));
                }

                while (reader.Read())
                {
                    var values = new object[reader.FieldCount];
                    reader.GetValues(values);
                    table.Rows.Add(values);
                }

                return new RecordsetClass { Table = table };
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                return null;
            }
        }
    }

    public class CMConnectionClass : CMConnection { }
}
