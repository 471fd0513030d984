using Bunit;
using BlogPost2.Pages;
using DataAccessLayer.Data;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using System.Reflection;
using Xunit;

public class PageTests : StandIn
{
    readonly BunitContext context = new();

    public PageTests() => context.Services.AddSingleton<IDataAccessLayer, DataAccessLayer.Data.DataAccessLayer>();

    [Fact]
    public void HomeLinksEachFeaturePage()
    {
        var routes = typeof(App).Assembly.GetTypes().SelectMany(t => t.GetCustomAttributes<RouteAttribute>()).Select(r => r.Template.TrimStart('/'));
        var links = context.Render<BlogPost2.Pages.Index>().FindAll("a").Select(a => a.GetAttribute("href")).ToList();
        Assert.Equal(4, links.Count);
        Assert.All(links, link => Assert.Contains(link, routes));
    }

    [Fact]
    public void GridShowsTheRowsForAYearSortsSearchesEditsAndDeletes()
    {
        var page = context.Render<DataGridFeatures>();
        IEnumerable<string> Column(int column) => page.FindAll("tr").Skip(2).Select(r => r.Children[column].TextContent);
        Assert.Equal(["Select a year", "2013", "2014"], page.FindAll("option").Select(o => o.TextContent));
        page.Find("select").Change("2014");
        Assert.Equal(2014, page.Instance.FiscalYearId);
        Assert.Equal(["Accessories", "Bikes", "Bikes", "Clothing"], Column(0));
        page.FindAll("th")[2].Click();
        page.FindAll("th")[2].Click();
        Assert.Equal(["$6,074.25", "$4,049.00", "$86.50", "$20.25"], Column(2));
        page.Find("input").Input("mountain");
        page.FindAll("tr")[2].DoubleClick();
        page.FindAll("td input")[5].Input("7000.5");
        page.Find("table").KeyDown("Enter");
        page.FindAll("tr")[3].Click();
        page.Find("table").KeyDown("Delete");
        Assert.Equal(["$7,000.50"], Column(2));
    }

    [Fact]
    public void PivotSumsPerProductPerCategoryAndInAll()
    {
        var cells = context.Render<PivotTableFeatures>().FindAll("td, th").Select(c => c.TextContent).ToList();
        Assert.Equal(["Bikes", "", "10,123.25", "", "Mountain-100 Black, 42", "6,074.25"], cells.Skip(cells.IndexOf("Bikes")).Take(6));
        Assert.Equal(["Grand Total", "", "10,230.00"], cells.TakeLast(3));
    }
}
