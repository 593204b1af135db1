/*
 * Runs SQL text through a CMADODB CMConnection and copies the returned ADO Recordset into a new
 * DataTable. It keeps the same checks and cleanup as CMAdox5Adapter but passes no server name or
 * port. Any failure leaves as one Exception with a fixed prefix.
 */
using System;
using ADODB;
using CMADODB;
using System.Data;
using System.Data.OleDb;

namespace DemoLib
{
    public class CMAdoxAdapter
    {
        public DataTable Execute(string sqlCommandText)
        {
            Recordset recordSet = new RecordsetClass();
            CMADODB.CMConnection connection = new CMADODB.CMConnectionClass();

            try
            {
                using (OleDbDataAdapter dataAdapter = new OleDbDataAdapter())
                {
                    DataTable dataTable = new DataTable();
                    string productDefCode = "5";
                    recordSet = connection.CMExecute( ref productDefCode
                                                    , sqlCommandText
                                                    , false);
                    if (string.IsNullOrEmpty(connection.ErrorMessage) == false)
                    {
                        throw new Exception(connection.ErrorMessage);
                    }

                    if (recordSet != null && recordSet.RecordCount > 0)
                    {
                        //不知道為啥要Access欄位的Value→自行定義
                        _ = recordSet.Fields[0].Value;
                    }

                    // An empty result with a count of 0 fills and returns an empty table; a null
                    // Recordset or a count of -1 throws the no-data exception.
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
                // Only the message survives; the inner exception is dropped.
                throw new Exception("查詢例外：" + ex.Message);
            }
            finally
            {
                if (recordSet != null)
                {
                    // State 0 is the closed state, so the unused Recordset created at the top is
                    // left alone when CMExecute throws before replacing it.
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
