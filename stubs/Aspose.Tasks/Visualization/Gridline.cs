// Stand-in for Aspose.Tasks.Visualization (view kinds, timescale, gridlines) used by ImageSaveOptions.
using System.Drawing;

namespace Aspose.Tasks.Visualization
{
    public enum PresentationFormat
    {
        GanttChart, ResourceSheet, ResourceUsage, TaskSheet, TaskUsage
    }

    /// <summary>Width of one column of the time grid; Days is the default.</summary>
    public enum Timescale
    {
        Days, Months, Years
    }

    public enum GridlineType
    {
        /// <summary>Lines between the rows of the time grid.</summary>
        GanttRow
    }

    public enum LinePattern
    {
        Solid, Dashed
    }

    public class Gridline
    {
        public GridlineType GridlineType { get; set; }

        public Color Color { get; set; } = Color.Gray;

        public LinePattern Pattern { get; set; }
    }
}
