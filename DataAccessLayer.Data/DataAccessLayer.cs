/*
 * Runs SQL through Dapper on a new SqlConnection per call, passes the rows with a
 * QuickReportObject of report settings to QuickReportKit.ConvertToModel, and returns the converted
 * ExpandoObject list. The sales query sums order line totals per product, grouped by category and
 * product and ordered by category, and an empty result is replaced by a single message row.
 */
using Dapper;
using QuickReport;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Dynamic;
using System.Linq;

namespace DataAccessLayer.Data
{
    public class DataAccessLayer : IDataAccessLayer
    {
        public List<ExpandoObject> GetProductCategorySales(int? fiscalYear)
        {
            using IDbConnection conn = new SqlConnection(GlobalConfig.ConnectionString);

            // Inner joins drop products without a subcategory, so they never appear in the totals.
            var sql = @"SELECT
                        [P].[Name] AS [ProductName],
                        [PC].[Name] AS [CategoryName],
                        SUM([SOD].[LineTotal]) AS [ProductSales]
                        FROM [Sales].[SalesOrderHeader] AS [SOH] 
                            INNER JOIN [Sales].[SalesOrderDetail] AS [SOD] ON [SOH].[SalesOrderID] = [SOD].[SalesOrderID]
                            INNER JOIN [Production].[Product] AS [P] ON [SOD].[ProductID] = [P].[ProductID]
                            INNER JOIN [Production].[ProductSubcategory] AS [PS] ON [P].[ProductSubcategoryID] = [PS].[ProductSubcategoryID]
                            INNER JOIN [Production].[ProductCategory] AS [PC] ON [PS].[ProductCategoryID] = [PC].[ProductCategoryID]
                        WHERE @fiscalYear IS NULL OR DATEPART(year, [SOH].[DueDate]) = @fiscalYear
                        GROUP BY [PC].[Name],[P].[Name]
                        ORDER BY [PC].[Name]";

            QuickReportObject<ExpandoObject> reportObject = new QuickReportObject<ExpandoObject>();

            reportObject.FileName = "Wealth Product Sales";
            reportObject.Container.Attributes.Add("title", "Product Sales by Category");
            reportObject.Container.Attributes.Add("class", "fiscalYearTable");
            reportObject.Container.Title = "Product Sales by Category";

            var result = conn.Query(sql, new { fiscalYear }).ToList();
            // The as cast gives null if the conversion does not return a List of ExpandoObject,
            // and the check below treats that like an empty list.
            var data = QuickReportKit.ConvertToModel(reportObject, result) as List<ExpandoObject>;

            if (data != null && data.Count > 0)
            {
                return data;
            }
            else
            {
                // The anonymous object goes through JSON to become an ExpandoObject with a message
                // property, matching the list's element type.
                var err = new
                {
                    message = "no data returned"
                };

                string json = Newtonsoft.Json.JsonConvert.SerializeObject(err);

                if (string.IsNullOrWhiteSpace(json))
                {
                    return null;
                }

                dynamic eo = Newtonsoft.Json.JsonConvert.DeserializeObject<ExpandoObject>(json);
                return new List<ExpandoObject> { eo };
            }
        }

        public List<ExpandoObject> GetFiscalYears()
        {
            using IDbConnection conn = new SqlConnection(GlobalConfig.ConnectionString);

            // DATEPART with DISTINCT yields one row per calendar year, so transactions in 2013 and
            // 2014 give two rows, 2013 then 2014.
            var sql = @"SELECT DISTINCT DATEPART(year, acc.[TransactionDate]) AS [FiscalYear]
                        FROM [Production].[TransactionHistory] AS acc
                        ORDER BY [FiscalYear]";

            QuickReportObject<ExpandoObject> reportObject = new QuickReportObject<ExpandoObject>();

            reportObject.FileName = "Fiscal Years";

            var result = conn.Query(sql).ToList();
            var data = QuickReportKit.ConvertToModel(reportObject, result) as List<ExpandoObject>;

            // No message row is substituted here, so a failed cast reaches the caller as null.
            return data;
        }
    }
}
