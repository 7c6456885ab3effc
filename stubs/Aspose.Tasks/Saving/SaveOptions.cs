// Stand-in for Aspose.Tasks.Saving (SaveOptions, ImageSaveOptions): how Project.Save renders a view to an image.
using System;
using System.Collections.Generic;
using Aspose.Tasks.Visualization;

namespace Aspose.Tasks.Saving
{
    public enum SaveFileFormat
    {
        PNG
    }

    public abstract class SaveOptions
    {
        public SaveFileFormat SaveFormat { get; }

        protected SaveOptions(SaveFileFormat format)
        {
            SaveFormat = format;
        }
    }

    public class ImageSaveOptions : SaveOptions
    {
        public ImageSaveOptions(SaveFileFormat format) : base(format)
        {
        }

        public PresentationFormat PresentationFormat { get; set; }

        /// <summary>First and last date of the time grid; unset (year 1) means the tasks' own span.</summary>
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public Timescale Timescale { get; set; }

        /// <summary>Draws the bars of critical tasks in red.</summary>
        public bool MarkCriticalTasks { get; set; }

        /// <summary>The whole view is one page, so the Gantt legend is drawn once below it either way.</summary>
        public bool LegendOnEachPage { get; set; }

        public List<Gridline> Gridlines { get; set; }
    }
}
