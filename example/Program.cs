using System;
using System.Data;
using DemoLib;

// example SERVER PORT SQL runs SQL through CMAdox5Adapter; example SQL through CMAdoxAdapter.
DataTable table = args.Length == 1
    ? new CMAdoxAdapter().Execute(args[0])
    : new CMAdox5Adapter(args[0], args[1]).Execute(args[2]);
foreach (DataRow row in table.Rows)
{
    Console.WriteLine(string.Join("\t", row.ItemArray));
}
