using BlogPost2;
using DataAccessLayer.Data;
using Microsoft.AspNetCore.Components;
using Syncfusion.Blazor.Charts;
using Syncfusion.Blazor.DropDowns;
using System.Dynamic;

namespace BlogPost2.Pages
{
    public partial class ChartsFeatures
    {
        [Inject]
        private IDataAccessLayer dal { get; set; } = default!;

        private IEnumerable<ExpandoObject> ProductSalesRows;
        public List<object> ProductCategorySales { get; set; } = new List<object>();
        public List<ExpandoObject> FiscalYears { get; set; } = new List<ExpandoObject>();
        public int? FiscalYearId = null;

        protected override void OnInitialized()
        {
            // Runs at start and on each year change; the chart binds to ProductCategorySales, so only
            // the aggregated list below reaches the page.
            FiscalYears = dal.GetFiscalYears();
            ProductSalesRows = dal.GetProductCategorySales(FiscalYearId);
            // A row holds one CategoryName and one ProductSales key, or neither (the
            // message row). Rows sharing a category are summed, e.g. two product rows of 3 and 4
            // give one column of 7; a null amount counts as zero.
            ProductCategorySales = ProductSalesRows
                .Select(g => new
                {
                    ProductCategoryName = g.Where(x => x.Key == "CategoryName").Select(x => x.Value).SingleOrDefault(),
                    SalesAmount = g.Where(x => x.Key == "ProductSales").Select(x => x.Value).SingleOrDefault()
                })
                .GroupBy(x => new { x.ProductCategoryName })
                .Select(g => new
                {
                    ProductCategoryName = g.Key.ProductCategoryName,
                    SalesAmount = g.Sum(x => (double)(x.SalesAmount ?? 0d))
                })
                .ToList<object>();
        }

        public void OnChange(ChangeEventArgs<int?, ExpandoObject> args)
        {
            FiscalYearId = args.Value;
            OnInitialized();
        }
    }
}
