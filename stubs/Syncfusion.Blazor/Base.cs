// Stand-in for Syncfusion.Blazor, which no registry serves here: the members the pages use, in plain HTML and SVG.
// Child tags register with their host, whose Later part renders a pass after them (Later in Later for nested tags).
global using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Syncfusion.Blazor;

public enum Theme { Material }

public class Later : ComponentBase
{
    [Parameter] public RenderFragment ChildContent { get; set; }
    protected override void BuildRenderTree(RenderTreeBuilder builder) => builder.AddContent(0, ChildContent);
}

public abstract class TagHost : Later
{
    public List<Tag> Tags { get; } = new();
    protected T Get<T>() => Tags.OfType<T>().FirstOrDefault();
}

public class Tag : Later
{
    [CascadingParameter] public TagHost Host { get; set; }
    protected override void OnInitialized() => Host.Tags.Add(this);
}
