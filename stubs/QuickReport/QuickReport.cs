// Stand-in for the QuickReport library, which no registry serves here: only what DataAccessLayer calls.
namespace QuickReport;

public class QuickReportObject<T>
{
    public string FileName { get; set; }
    public QuickReportContainer Container { get; } = new();
}

public class QuickReportContainer
{
    public Dictionary<string, string> Attributes { get; } = new();
    public string Title { get; set; }
}

public static class QuickReportKit
{
    // Copies each row's column names and values into a new T.
    public static List<T> ConvertToModel<T>(QuickReportObject<T> report, IEnumerable<object> rows) where T : IDictionary<string, object>, new()
    {
        return rows.Select(row =>
        {
            var model = new T();
            foreach (var (key, value) in (IDictionary<string, object>)row) model[key] = value;
            return model;
        }).ToList();
    }
}
