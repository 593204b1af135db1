/*
 * Runs SQL text through a CMConnection aimed at a given server name and port, and copies the
 * returned ADO Recordset into a new DataTable. Provider errors, a missing result and any other
 * failure all leave as one Exception with a fixed prefix. The finally block closes the Recordset
 * on every exit path.
 */
using System;
using ADODB;
using CMADODB5;
using System.Data;
using System.Data.OleDb;

namespace DemoLib
{
    public class CMAdox5Adapter
    {
        private readonly string ServerName;
        private readonly string ServerPort = string.Empty;

        public CMAdox5Adapter(string serverName, string serverPort)
        {
            this.ServerName = serverName;
            this.ServerPort = serverPort;
        }

        public DataTable Execute(string sqlCommandText)
        {

            Recordset recordSet = new RecordsetClass();
            CMConnection connection = new CMConnectionClass();

            try
            {
                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
                {
                    DataTable dataTable = new DataTable();
                    string productDefCode = "5";
                    recordSet = connection.CMExecuteOLEDB(ref productDefCode
                        , this.ServerName, this.ServerPort
                        , sqlCommandText);

                    // A non-empty ErrorMessage is thrown here, so the catch reports it like any
                    // other failure.
                    if (string.IsNullOrEmpty(connection.ErrorMessage) == false)
                    {
                        throw new Exception(connection.ErrorMessage);
                    }

                    if (recordSet != null && recordSet.RecordCount > 0)
                    {
                        //不知道為啥要Access欄位的Value→自行定義
                        _ = recordSet.Fields[0].Value;
                    }

                    // A count of 0 still returns an empty table. A null Recordset, or a count of
                    // -1 (which ADO uses when the count is unknown), throws the no-data exception.
                    if (recordSet != null && recordSet.RecordCount >= 0)
                    {
                        dataAdapter.Fill(dataTable, recordSet); //填充“Recordset”參數中的資料結果到“DataTable”
                        return dataTable;
                    }
                    else
                    {
                        throw new Exception("查無資料");
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept; the original exception is not attached as
                // InnerException.
                throw new Exception("查詢例外：" + ex.Message);
            }
            finally
            {
                if (recordSet != null)
                {
                    if (recordSet.State != 0)
                    {
                        recordSet.Close();
                    }

                    recordSet = null;
                }

                connection = null;
            }
        }
    }
}
