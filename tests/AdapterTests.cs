/*
 * xUnit tests that run SQL against the server named by the PGHOST and PGPORT environment variables
 * and check either the DataTable an adapter returns or the message of the exception it throws;
 * Execute builds a fresh CMAdox5Adapter per call.
 */
using System;
using System.Data;
using DemoLib;
using Xunit;

public class AdapterTests
{
    /// <summary>
    /// The VALUES list names its columns id and name through the t alias, so no table needs to
    /// exist.
    /// </summary>
    private const string TwoRows = "SELECT * FROM (VALUES (1, '甲'), (2, '乙')) t(id, name)";

    private static DataTable Execute(string sql) => new CMAdox5Adapter(Environment.GetEnvironmentVariable("PGHOST")
        , Environment.GetEnvironmentVariable("PGPORT")).Execute(sql);

    private static void AssertTwoRows(DataTable table)
    {
        Assert.Equal(new[] { "id", "name" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
        Assert.Equal(new object[] { 1, "甲" }, table.Rows[0].ItemArray);
        Assert.Equal(new object[] { 2, "乙" }, table.Rows[1].ItemArray);
        Assert.Equal(2, table.Rows.Count);
    }

    [Fact]
    public void CMAdox5AdapterReturnsTheRows() => AssertTwoRows(Execute(TwoRows));

    [Fact]
    public void CMAdoxAdapterReturnsTheRows() => AssertTwoRows(new CMAdoxAdapter().Execute(TwoRows));

    [Fact]
    public void ServerErrorIsWrapped()
    {
        // The misspelled keyword makes the server reject the statement, and its syntax error text
        // must survive after the prefix.
        string message = Assert.Throws<Exception>(() => Execute("SELEC 1")).Message;
        Assert.StartsWith("查詢例外：", message);
        Assert.Contains("syntax error", message);
    }

    [Fact]
    public void EmptyResultKeepsItsColumns()
    {
        // WHERE false gives zero rows but still a rowset, so the column schema must remain.
        DataTable table = Execute("SELECT 1 AS id WHERE false");
        Assert.Empty(table.Rows);
        Assert.Equal("id", table.Columns[0].ColumnName);
    }

    [Fact]
    public void StatementWithoutRowsetIsNoData() =>
        Assert.Equal("查詢例外：查無資料", Assert.Throws<Exception>(() => Execute("SET x.y = 1")).Message);
}
