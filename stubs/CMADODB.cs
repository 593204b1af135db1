// Stand-in for the CMADODB connection component: the CMADODB5 stand-in's work on the server at PGHOST and PGPORT.
using System;
using ADODB;

namespace CMADODB
{
    public class CMConnection : CMADODB5.CMConnection
    {
        public Recordset CMExecute(ref string productDefCode, string sqlCommandText, bool option)
        {
            return CMExecuteOLEDB(ref productDefCode, Environment.GetEnvironmentVariable("PGHOST")
                , Environment.GetEnvironmentVariable("PGPORT"), sqlCommandText);
        }
    }

    public class CMConnectionClass : CMConnection { }
}
