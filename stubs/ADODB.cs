// Stand-in for Microsoft's ADO (ADODB) COM library: a recordset that holds the rows a query returned.
using System;
using System.Data;

namespace ADODB
{
    public class Recordset
    {
        internal DataTable Table;

        public int State => Table == null ? 0 : 1;

        public int RecordCount => Table.Rows.Count;

        public Field[] Fields => Array.ConvertAll(Table.Rows[0].ItemArray, value => new Field { Value = value });

        public void Close() => Table = null;
    }

    public class RecordsetClass : Recordset { }

    public class Field
    {
        public object Value { get; init; }
    }
}
