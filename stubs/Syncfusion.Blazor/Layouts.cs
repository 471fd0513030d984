// Stand-in for Syncfusion.Blazor's dashboard panel tags and model (not served here).
namespace Syncfusion.Blazor.Layouts;

/// <summary>
/// Syncfusion's PanelModel also has Content, CssClass and min/max sizes, but this one keeps six
/// fields.
/// </summary>
public class PanelModel
{
    public string Id { get; set; }
    public int Row { get; set; }
    public int Column { get; set; }
    public int SizeX { get; set; }
    public int SizeY { get; set; }
    public RenderFragment Header { get; set; }
}

public class DashboardLayoutPanels : Tag { }

public class DashboardLayoutPanel : Tag
{
    [Parameter] public string Id { get; set; }
    [Parameter] public int Row { get; set; }
    [Parameter] public int Column { get; set; }
    [Parameter] public int SizeX { get; set; }
    [Parameter] public int SizeY { get; set; }
    [Parameter] public RenderFragment HeaderTemplate { get; set; }
    protected override void OnInitialized() => ((SfDashboardLayout)Host).AddPanel(new() { Id = Id, Row = Row, Column = Column, SizeX = SizeX, SizeY = SizeY, Header = HeaderTemplate });
}
