/*
 * Renders each page with bUnit against DataAccessLayer, which reaches the database through the
 * connection string set by StandIn's constructor, and drives the pages as a user would through
 * links, year choice, grid edits, pivot and chart output and dashboard panels.
 */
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
        // Route templates with the leading slash trimmed, so they compare with the relative hrefs
        // on the home page.
        var routes = typeof(App).Assembly.GetTypes().SelectMany(t => t.GetCustomAttributes<RouteAttribute>()).Select(r => r.Template.TrimStart('/'));
        var links = context.Render<BlogPost2.Pages.Index>().FindAll("a").Select(a => a.GetAttribute("href")).ToList();
        Assert.Equal(4, links.Count);
        Assert.All(links, link => Assert.Contains(link, routes));
    }

    [Fact]
    public void GridTakesAYearSortsSearchesEditsAndDeletes()
    {
        var page = context.Render<DataGridFeatures>();
        page.Find("select").Change("2014");
        Assert.Equal(2014, page.Instance.FiscalYearId);
        page.FindAll("th")[2].Click();
        page.Find("input").Input("mountain");
        page.FindAll("tr")[2].DoubleClick();
        page.FindAll("td input")[5].Input("7000.5");
        page.Find("table").KeyDown("Enter");
        page.FindAll("tr")[2].Click();
        page.Find("table").KeyDown("Delete");
        // After these steps exactly one row is expected past the first two, with the typed 7000.5
        // shown as $7,000.50.
        Assert.Equal(["BikesMountain-100 Silver, 38$7,000.50"], page.FindAll("tr").Skip(2).Select(r => r.TextContent));
    }

    [Fact]
    public void PivotSumsPerProductPerCategoryAndInAll()
    {
        var cells = context.Render<PivotTableFeatures>().FindAll("td, th").Select(c => c.TextContent).ToList();
        // Six cells from "Bikes" cover the category total and its first product row, and the last
        // three cells are the grand total.
        Assert.Equal(["Bikes", "", "11,123.25", "", "Mountain-100 Black, 42", "7,074.25"], cells.Skip(cells.IndexOf("Bikes")).Take(6));
        Assert.Equal(["Grand Total", "", "11,230.00"], cells.TakeLast(3));
    }

    [Fact]
    public void ChartColumnsFollowTheSumsPerCategory()
    {
        var page = context.Render<ChartsFeatures>();
        var heights = page.FindAll("rect[fill='#00bdae']").Select(r => double.Parse(r.GetAttribute("height"))).ToList();
        // Heights are divided by the second bar's, so the check compares proportions, not pixel
        // sizes.
        Assert.Equal([0.0018, 1, 0.0078], heights.Select(h => Math.Round(h / heights[1], 4)));
        page.Find("select").Change("2013");
        Assert.Equal("0", Assert.Single(page.FindAll("rect[fill='#00bdae']")).GetAttribute("height"));
    }

    [Fact]
    public void AddPanelPutsItTopLeftAndPushesTheOverlappedPanelsDown()
    {
        var page = context.Render<DashboardLayoutFeatures>();
        page.Find("button").Click();
        // Each panel becomes its id plus characters 9 to 12 of its inline style, which gives the
        // position that the Add click should produce.
        var panels = page.FindAll(".e-panel").Select(p => p.Id + p.GetAttribute("style")[9..13]);
        Assert.Equal(["1:3/1", "2:1/3", "3:1/5", "4:5/1", "5:3/5", "6_layout:1/1"], panels);
    }
}
