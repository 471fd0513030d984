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
    public static List<T> ConvertToModel<T>(QuickReportObject<T> report, IEnumerable<object> rows) where T : IDictionary<string, object>, new() =>
        rows.Select(row => { var model = new T(); foreach (var pair in (IDictionary<string, object>)row) model.Add(pair); return model; }).ToList();
}
