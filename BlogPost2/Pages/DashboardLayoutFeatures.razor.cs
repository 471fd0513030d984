/*
 * Adds a new 2-by-2 panel at column 0, row 0 of a Syncfusion dashboard layout on each AddClick,
 * numbering panels from a running counter that starts at 6.
 */
using BlogPost2;
using Syncfusion.Blazor.Layouts;
using Syncfusion.Blazor.Buttons;

namespace BlogPost2.Pages
{
    public partial class DashboardLayoutFeatures
    {
        private SfDashboardLayout dashboardObject;
        public double[] CellSpacing = new double[] { 10, 10 };
        public int Columns = 6;
        public int Count = 6;

        public int Length { get; set; }

        public void AddClick(System.EventArgs args)
        {
            // Copied to a local before Count++ so the header lambda keeps this panel's number; the
            // first click gives Id "6_layout" and header "Panel6".
            var ContentValue = "Panel" + Count.ToString();
            var panel = new PanelModel()
            {
                Id = Count.ToString() + "_layout",
                SizeX = 2,
                SizeY = 2,
                Column = 0,
                Row = 0,
                Header = builder =>
                {
                    // The sequence numbers 0–2 are fixed positions that Blazor's render-tree
                    // diffing relies on.
                    builder.OpenElement(0, "div");
                    builder.AddAttribute(1, "class", "text-align");
                    builder.AddContent(2, ContentValue);
                    builder.CloseElement();
                }
            };
            this.dashboardObject.AddPanel(panel);
            // Advancing the counter gives each later panel a distinct Id.
            Count++;
        }
    }
}
