// Stand-in for Aspose.Tasks' view rendering: draws one view of a project (a table of its rows and, for the Gantt
// chart and the usage views, a time grid with bars or work per period) into a single PNG with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using Aspose.Tasks.Saving;

namespace Aspose.Tasks.Visualization
{
    internal static class ViewRenderer
    {
        private const int RowHeight = 22, TierHeight = 20, LegendHeight = 30, Pad = 6;

        private sealed class Row
        {
            public string[] Cells;
            public bool Bold;
            public PlanTask Bar;
            public List<PlanAssignment> Work;
        }

        public static void Render(Project project, ImageSaveOptions options, string fileName)
        {
            var working = Enumerable.Range(0, 7).Select(d => project.IsWorkingDay((DayOfWeek)d)).ToArray();
            var tasks = project.Tasks.Where(t => t.Level > 0 || project.Get(Prj.ShowProjectSummaryTask)).ToList();
            string symbol = project.Get(Prj.CurrencySymbol) ?? "";
            var view = options.PresentationFormat;
            string[] head;
            var rows = new List<Row>();
            switch (view)
            {
                case PresentationFormat.TaskSheet:
                    head = new[] { "ID", "Task Name", "Duration", "Start", "Finish", "Predecessors", "Resource Names" };
                    rows.AddRange(tasks.Select(t => new Row
                    {
                        Cells = new[] { t.Id, Indent(t) + t.Name, Duration(project, t), Date(t.Start), Date(t.Finish),
                            string.Join(";", t.Predecessors.Select(u => project.Tasks.FirstOrDefault(p => p.Uid == u)?.Id).Where(id => id != null)),
                            ResourceNames(project, t) },
                        Bold = t.Summary,
                    }));
                    break;
                case PresentationFormat.ResourceSheet:
                    head = new[] { "ID", "Resource Name", "Type", "Initials", "Group", "Max. Units", "Std. Rate", "Ovt. Rate" };
                    rows.AddRange(project.Resources.Select(r => new Row
                    {
                        Cells = new[] { r.Id, r.Name, r.Type, r.Initials, r.Group, string.Format(CultureInfo.InvariantCulture, "{0:0.##}%", r.MaxUnits * 100),
                            Rate(symbol, r.StandardRate), Rate(symbol, r.OvertimeRate) },
                    }));
                    break;
                case PresentationFormat.TaskUsage:
                    head = new[] { "ID", "Task Name", "Work" };
                    for (int i = 0; i < tasks.Count; i++)
                    {
                        var t = tasks[i];
                        // A summary task sums the work of the tasks below it.
                        var below = tasks.Skip(i + 1).TakeWhile(s => s.Level > t.Level);
                        var own = project.Assignments.Where(a => a.Task == t).ToList();
                        var work = project.Assignments.Where(a => a.Task == t || below.Contains(a.Task)).ToList();
                        rows.Add(new Row { Cells = new[] { t.Id, Indent(t) + t.Name, Hours(work.Sum(a => a.Hours)) }, Bold = true, Work = work });
                        rows.AddRange(own.Select(a => new Row
                        {
                            Cells = new[] { "", Indent(t) + "    " + a.Resource.Name, Hours(a.Hours) },
                            Work = new List<PlanAssignment> { a },
                        }));
                    }
                    break;
                case PresentationFormat.ResourceUsage:
                    head = new[] { "ID", "Resource Name", "Work" };
                    foreach (var r in project.Resources)
                    {
                        var work = project.Assignments.Where(a => a.Resource == r).ToList();
                        rows.Add(new Row { Cells = new[] { r.Id, r.Name, Hours(work.Sum(a => a.Hours)) }, Bold = true, Work = work });
                        rows.AddRange(work.Select(a => new Row
                        {
                            Cells = new[] { "", "    " + a.Task.Name, Hours(a.Hours) },
                            Work = new List<PlanAssignment> { a },
                        }));
                    }
                    break;
                default:
                    head = new[] { "ID", "Task Name", "Duration", "Start", "Finish" };
                    rows.AddRange(tasks.Select(t => new Row
                    {
                        Cells = new[] { t.Id, Indent(t) + t.Name, Duration(project, t), Date(t.Start), Date(t.Finish) },
                        Bold = t.Summary,
                        Bar = t,
                    }));
                    break;
            }
            bool gantt = view == PresentationFormat.GanttChart;
            bool timeGrid = gantt || view == PresentationFormat.TaskUsage || view == PresentationFormat.ResourceUsage;

            // Time grid over [StartDate, EndDate], or over the tasks' span where those are unset.
            var start = options.StartDate.Year > 1 ? options.StartDate : tasks.Select(t => t.Start).DefaultIfEmpty(DateTime.Today).Min();
            var end = options.EndDate.Year > 1 ? options.EndDate : tasks.Select(t => t.Finish).DefaultIfEmpty(start).Max();
            var scale = options.Timescale;
            var bounds = new List<DateTime> { scale == Timescale.Years ? new DateTime(start.Year, 1, 1) : scale == Timescale.Months ? new DateTime(start.Year, start.Month, 1) : start.Date };
            do
            {
                var b = bounds[bounds.Count - 1];
                bounds.Add(scale == Timescale.Years ? b.AddYears(1) : scale == Timescale.Months ? b.AddMonths(1) : b.AddDays(1));
            }
            while (bounds[bounds.Count - 1] < end);
            int periods = bounds.Count - 1;
            var hours = rows.Select(r => r.Work == null ? null
                : Enumerable.Range(0, periods).Select(i => r.Work.Sum(a => WorkIn(a, bounds[i], bounds[i + 1], working))).ToArray()).ToList();

            using (var font = new Font(FontFamily.GenericSansSerif, 12f, GraphicsUnit.Pixel))
            using (var bold = new Font(font, FontStyle.Bold))
            {
                int[] widths;
                int unit = scale == Timescale.Years ? 72 : scale == Timescale.Months ? 56 : 26;
                float[] barLabels;
                using (var probe = new Bitmap(1, 1))
                using (var g = Graphics.FromImage(probe))
                {
                    widths = head.Select((h, c) => (int)Math.Ceiling(rows.Select(r => g.MeasureString(r.Cells[c] ?? "", r.Bold ? bold : font).Width)
                        .Concat(new[] { g.MeasureString(h, bold).Width }).Max()) + 2 * Pad).ToArray();
                    // Periods are wide enough for the work figures they show.
                    unit = Math.Max(unit, (int)Math.Ceiling(hours.Where(w => w != null).SelectMany(w => w).Select(h => g.MeasureString(Hours(h), bold).Width + 4).DefaultIfEmpty(0).Max()));
                    barLabels = rows.Select(r => r.Bar == null ? 0 : g.MeasureString(ResourceNames(project, r.Bar), font).Width + 12).ToArray();
                }
                int tableWidth = widths.Sum();
                int top = 2 * TierHeight;
                Func<DateTime, float> X = t =>
                {
                    if (t <= bounds[0]) return tableWidth;
                    int i = bounds.FindLastIndex(b => b <= t);
                    if (i >= periods) return tableWidth + periods * unit;
                    return tableWidth + unit * (i + (float)((t - bounds[i]).Ticks / (double)(bounds[i + 1] - bounds[i]).Ticks));
                };
                // The Gantt chart also leaves room for the resource names after the last bars.
                int width = 1 + (timeGrid ? (int)Math.Ceiling(rows.Select((r, i) => r.Bar == null ? 0 : X(r.Bar.Finish) + barLabels[i])
                    .Concat(new float[] { tableWidth + periods * unit }).Max()) : tableWidth);
                int height = top + rows.Count * RowHeight + (gantt ? LegendHeight : 0) + 1;

                using (var bmp = new Bitmap(width, height))
                using (var g = Graphics.FromImage(bmp))
                using (var line = new Pen(Color.FromArgb(200, 200, 200)))
                {
                    g.Clear(Color.White);
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    g.FillRectangle(Brushes.Gainsboro, 0, 0, width, top);
                    var left = new StringFormat(StringFormatFlags.NoWrap) { LineAlignment = StringAlignment.Center };
                    var center = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                    var right = new StringFormat(StringFormatFlags.NoWrap) { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };

                    // Table: header over both tiers, then one line per row.
                    int x = 0;
                    for (int c = 0; c < head.Length; c++)
                    {
                        g.DrawString(head[c], bold, Brushes.Black, new RectangleF(x, 0, widths[c], top), center);
                        for (int r = 0; r < rows.Count; r++)
                            g.DrawString(rows[r].Cells[c] ?? "", rows[r].Bold ? bold : font, Brushes.Black,
                                new RectangleF(x + Pad, top + r * RowHeight, widths[c] - Pad, RowHeight), left);
                        g.DrawLine(line, x, 0, x, top + rows.Count * RowHeight);
                        x += widths[c];
                    }
                    for (int r = 0; r <= rows.Count; r++)
                        g.DrawLine(line, 0, top + r * RowHeight, tableWidth, top + r * RowHeight);

                    if (timeGrid)
                    {
                        int bottom = top + rows.Count * RowHeight;
                        // Two tiers of period labels; equal neighbours in the upper tier merge into one cell.
                        string upperFormat = scale == Timescale.Days ? "MMM yyyy" : scale == Timescale.Months ? "yyyy" : null;
                        string lowerFormat = scale == Timescale.Days ? "dd" : scale == Timescale.Months ? "MMM" : "yyyy";
                        for (int i = 0; i < periods; i++)
                        {
                            int px = tableWidth + i * unit;
                            if (scale == Timescale.Days && !working[(int)bounds[i].DayOfWeek])
                                g.FillRectangle(Brushes.WhiteSmoke, px, top, unit, bottom - top);
                            g.DrawString(bounds[i].ToString(lowerFormat, CultureInfo.InvariantCulture), font, Brushes.Black, new RectangleF(px, TierHeight, unit, TierHeight), center);
                            g.DrawLine(line, px, TierHeight, px, bottom);
                            if (upperFormat != null && (i == 0 || bounds[i].ToString(upperFormat) != bounds[i - 1].ToString(upperFormat)))
                            {
                                int n = bounds.Skip(i).TakeWhile(b => b.ToString(upperFormat) == bounds[i].ToString(upperFormat)).Count();
                                n = Math.Min(n, periods - i);
                                g.DrawString(bounds[i].ToString(upperFormat, CultureInfo.InvariantCulture), bold, Brushes.Black, new RectangleF(px + 3, 0, n * unit - 3, TierHeight), left);
                                g.DrawLine(line, px, 0, px, TierHeight);
                            }
                        }
                        int gridEnd = tableWidth + periods * unit;
                        g.DrawLine(line, tableWidth, TierHeight, gridEnd, TierHeight);
                        g.DrawLine(line, gridEnd, 0, gridEnd, bottom);
                        g.DrawLine(line, tableWidth, bottom, gridEnd, bottom);

                        foreach (var gridline in options.Gridlines ?? new List<Gridline>())
                        {
                            if (gridline.GridlineType != GridlineType.GanttRow)
                                continue;
                            using (var pen = new Pen(gridline.Color) { DashStyle = gridline.Pattern == LinePattern.Dashed ? DashStyle.Dash : DashStyle.Solid })
                                for (int r = 1; r <= rows.Count; r++)
                                    g.DrawLine(pen, tableWidth, top + r * RowHeight, gridEnd, top + r * RowHeight);
                        }

                        for (int r = 0; r < rows.Count; r++)
                        {
                            int y = top + r * RowHeight;
                            var t = rows[r].Bar;
                            if (t != null)
                            {
                                float x0 = X(t.Start), x1 = Math.Max(X(t.Finish), x0 + 1), cy = y + RowHeight / 2f;
                                if (t.Milestone)
                                    g.FillPolygon(Brushes.Black, new[] { new PointF(x0, cy - 6), new PointF(x0 + 6, cy), new PointF(x0, cy + 6), new PointF(x0 - 6, cy) });
                                else if (t.Summary)
                                {
                                    g.FillRectangle(Brushes.Black, x0, cy - 4, x1 - x0, 5);
                                    g.FillPolygon(Brushes.Black, new[] { new PointF(x0, cy), new PointF(x0 + 5, cy), new PointF(x0, cy + 6) });
                                    g.FillPolygon(Brushes.Black, new[] { new PointF(x1, cy), new PointF(x1 - 5, cy), new PointF(x1, cy + 6) });
                                }
                                else
                                {
                                    g.FillRectangle(t.Critical && options.MarkCriticalTasks ? Brushes.IndianRed : Brushes.CornflowerBlue, x0, cy - 5, x1 - x0, 10);
                                    if (t.PercentComplete > 0)
                                        g.FillRectangle(Brushes.Black, x0, cy - 1, (x1 - x0) * Math.Min(t.PercentComplete, 100) / 100f, 3);
                                }
                                string names = ResourceNames(project, t);
                                if (names != "")
                                    g.DrawString(names, font, Brushes.Black, new PointF(x1 + (t.Milestone ? 8 : 4), y + 4));
                            }
                            for (int i = 0; hours[r] != null && i < periods; i++)
                            {
                                if (hours[r][i] >= 0.005)
                                    g.DrawString(Hours(hours[r][i]), rows[r].Bold ? bold : font, Brushes.Black,
                                        new RectangleF(tableWidth + i * unit, y, unit - 2, RowHeight), right);
                            }
                        }
                    }

                    if (gantt)
                    {
                        // The whole view is one page, so the legend appears once, below the chart.
                        int y = height - LegendHeight + 8, lx = Pad;
                        var items = new List<Tuple<string, Brush>> { Tuple.Create("Task", (Brush)Brushes.CornflowerBlue) };
                        if (options.MarkCriticalTasks)
                            items.Add(Tuple.Create("Critical task", (Brush)Brushes.IndianRed));
                        items.Add(Tuple.Create("Summary", (Brush)Brushes.Black));
                        foreach (var item in items)
                        {
                            g.FillRectangle(item.Item2, lx, y + 2, 30, 10);
                            g.DrawString(item.Item1, font, Brushes.Black, lx + 36, y);
                            lx += 46 + (int)g.MeasureString(item.Item1, font).Width;
                        }
                        g.FillPolygon(Brushes.Black, new[] { new PointF(lx + 6, y + 1), new PointF(lx + 12, y + 7), new PointF(lx + 6, y + 13), new PointF(lx, y + 7) });
                        g.DrawString("Milestone", font, Brushes.Black, lx + 18, y);
                    }
                    // Through a stream: under Mono a path given to GDI+ itself is not mapped (MONO_IOMAP).
                    using (var stream = System.IO.File.Create(fileName))
                        bmp.Save(stream, ImageFormat.Png);
                }
            }
        }

        /// <summary>Hours of an assignment falling in [from, to): its work spread evenly over its working days.</summary>
        private static double WorkIn(PlanAssignment a, DateTime from, DateTime to, bool[] working)
        {
            var days = new List<DateTime>();
            for (var d = a.Start.Date; d <= a.Finish.Date; d = d.AddDays(1))
                days.Add(d);
            if (days.Any(d => working[(int)d.DayOfWeek]))
                days.RemoveAll(d => !working[(int)d.DayOfWeek]);
            return days.Count == 0 ? 0 : a.Hours * days.Count(d => d >= from.Date && d < to) / days.Count;
        }

        private static string ResourceNames(Project project, PlanTask t) =>
            string.Join(", ", project.Assignments.Where(a => a.Task == t).Select(a => a.Resource.Name));

        private static string Indent(PlanTask t) => new string(' ', 4 * Math.Max(0, t.Level - 1));

        private static string Date(DateTime d) => d.Year > 1 ? d.ToString("ddd yyyy-MM-dd", CultureInfo.InvariantCulture) : "";

        private static string Hours(double h) => string.Format(CultureInfo.InvariantCulture, "{0:0.##}h", h);

        private static string Rate(string symbol, double rate) => string.Format(CultureInfo.InvariantCulture, "{0}{1:0.00}/h", symbol, rate);

        private static string Duration(Project project, PlanTask t)
        {
            double days = t.Hours / project.HoursPerDay;
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1}", days, days == 1 ? "day" : "days");
        }
    }
}
