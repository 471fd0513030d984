// Stand-in for Syncfusion.Blazor's chart tags (not served here).
namespace Syncfusion.Blazor.Charts;

public enum ValueType { Category }
/// <summary>
/// Syncfusion's ChartSeriesType also offers Line, Bar, Area and more, but only Column here.
/// </summary>
public enum ChartSeriesType { Column }
public class ChartPrimaryXAxis : Tag { [Parameter] public ValueType ValueType { get; set; } }
public class ChartPrimaryYAxis : Tag { [Parameter] public string LabelFormat { get; set; } }
public class ChartSeriesCollection : Tag { }
public class ChartTooltipSettings : Tag { [Parameter] public bool Enable { get; set; } }
public class ChartZoomSettings : Tag { [Parameter] public bool EnableSelectionZooming { get; set; } }

public class ChartSeries : Tag
{
    [Parameter] public IEnumerable<object> DataSource { get; set; }
    [Parameter] public string XName { get; set; }
    [Parameter] public string YName { get; set; }
    [Parameter] public string Name { get; set; }
    [Parameter] public ChartSeriesType Type { get; set; }
}
