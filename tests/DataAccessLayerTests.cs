/*
 * Runs DataAccessLayer against the database StandIn seeds from AdventureWorks.sql and checks the
 * exact category/product/sales rows for 2014, the fiscal year list, and the single message row for
 * a year without sales.
 */
using DataAccessLayer.Data;
using Xunit;

public class DataAccessLayerTests : StandIn
{
    readonly IDataAccessLayer dal = new DataAccessLayer.Data.DataAccessLayer();

    [Fact]
    public void SalesAreSummedPerProductAndOrderedByCategory()
    {
        var rows = dal.GetProductCategorySales(2014).Cast<IDictionary<string, object>>()
            .Select(r => $"{r["CategoryName"]}/{r["ProductName"]}/{r["ProductSales"]}").ToList();
        Assert.Equal(["Accessories/Sport-100 Helmet, Red/20.25", "Bikes/Mountain-100 Black, 42/6074.25",
            "Bikes/Mountain-100 Silver, 38/4049", "Clothing/AWC Logo Cap/86.5"], rows);
    }

    [Fact]
    public void FiscalYearsAreDistinctAndAscending()
    {
        Assert.Equal([2013, 2014], dal.GetFiscalYears().Select(r => ((IDictionary<string, object>)r)["FiscalYear"]));
    }

    [Fact]
    public void AYearWithoutSalesGivesTheMessageRow()
    {
        // Assert.Single fails on any other count, so the message row must stand alone.
        var row = Assert.Single(dal.GetProductCategorySales(2013));
        Assert.Equal("no data returned", ((IDictionary<string, object>)row)["message"]);
    }
}
