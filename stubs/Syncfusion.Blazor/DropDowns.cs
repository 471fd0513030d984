// Stand-in for Syncfusion.Blazor's drop-down tags (not served here).
namespace Syncfusion.Blazor.DropDowns;

/// <summary>
/// Keeps only Value, while Syncfusion's also carries ItemData.
/// </summary>
public class ChangeEventArgs<TValue, TItem> { public TValue Value { get; set; } }
public class DropDownListEvents<TValue, TItem> : Tag { [Parameter] public EventCallback<ChangeEventArgs<TValue, TItem>> ValueChange { get; set; } }

public class DropDownListFieldSettings : Tag
{
    [Parameter] public string Text { get; set; }
    [Parameter] public string Value { get; set; }
}
