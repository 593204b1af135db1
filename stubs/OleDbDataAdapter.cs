// Stand-in for System.Data.OleDb's OleDbDataAdapter: Fill copies an ADODB stand-in recordset's columns and rows
// into a DataTable.
using ADODB;

namespace System.Data.OleDb
{
    public class OleDbDataAdapter : IDisposable
    {
        public int Fill(DataTable dataTable, object recordSet)
        {
            DataTable rows = ((Recordset)recordSet).Table;
            dataTable.Merge(rows);
            return rows.Rows.Count;
        }

        public void Dispose() { }
    }
}
