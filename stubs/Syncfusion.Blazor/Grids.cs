// Stand-in for Syncfusion.Blazor's grid tags (not served here).
namespace Syncfusion.Blazor.Grids;

/// <summary>
/// Syncfusion's EditMode also has Dialog and Batch, but only Normal here.
/// </summary>
public enum EditMode { Normal }
public enum TextAlign { Left, Right }
public class GridColumns : Tag { }

public class GridColumn : Tag
{
    [Parameter] public string Field { get; set; }
    [Parameter] public string HeaderText { get; set; }
    [Parameter] public string Width { get; set; }
    [Parameter] public string Format { get; set; }
    [Parameter] public TextAlign TextAlign { get; set; }
}

public class GridEditSettings : Tag
{
    [Parameter] public bool AllowAdding { get; set; }
    [Parameter] public bool AllowEditing { get; set; }
    [Parameter] public bool AllowDeleting { get; set; }
    [Parameter] public EditMode Mode { get; set; }
}
