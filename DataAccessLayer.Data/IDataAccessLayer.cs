/*
 * Declares the sales-by-category and fiscal-year queries, both returning ExpandoObject row lists.
 */
using System.Collections.Generic;
using System.Dynamic;

namespace DataAccessLayer.Data
{
    public interface IDataAccessLayer
    {
        public List<ExpandoObject> GetProductCategorySales(int? fiscalYear);

        public List<ExpandoObject> GetFiscalYears();
    }
}
