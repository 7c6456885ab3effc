// Stand-in for Aspose.Tasks (Project): reads a project saved as MSPDI XML (<Project xmlns=
// "http://schemas.microsoft.com/project">) whatever the file is named, and saves views of it as images.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Aspose.Tasks.Saving;
using SaveOptions = Aspose.Tasks.Saving.SaveOptions;
using Aspose.Tasks.Visualization;

namespace Aspose.Tasks
{
    public class Project
    {
        private readonly XElement root;
        private readonly List<Calendar> calendars = new List<Calendar>();
        internal readonly List<PlanTask> Tasks = new List<PlanTask>();
        internal readonly List<PlanResource> Resources = new List<PlanResource>();
        internal readonly List<PlanAssignment> Assignments = new List<PlanAssignment>();

        public Project(string fileName)
        {
            root = XDocument.Load(fileName).Root;
            if (root.Name.LocalName != "Project" || !root.Name.NamespaceName.StartsWith("http://schemas.microsoft.com/project"))
                throw new InvalidDataException("Not a project file (MSPDI XML expected): " + fileName);

            foreach (var c in List(root, "Calendars", "Calendar"))
            {
                var cal = new Calendar { Uid = V(c, "UID"), Name = V(c, "Name") };
                foreach (var d in List(c, "WeekDays", "WeekDay"))
                    cal.WeekDays.Items.Add(new WeekDay { DayType = (DayType)Int(V(d, "DayType")), DayWorking = Bool(V(d, "DayWorking")) });
                calendars.Add(cal);
            }
            foreach (var t in List(root, "Tasks", "Task"))
            {
                if (V(t, "IsNull") == "1")
                    continue;
                Tasks.Add(new PlanTask
                {
                    Uid = V(t, "UID"), Id = V(t, "ID"), Name = V(t, "Name"), Level = Int(V(t, "OutlineLevel") ?? "1"),
                    Start = Date(V(t, "Start")), Finish = Date(V(t, "Finish")), Hours = Hours(V(t, "Duration")),
                    Summary = Bool(V(t, "Summary")), Milestone = Bool(V(t, "Milestone")), Critical = Bool(V(t, "Critical")),
                    PercentComplete = Int(V(t, "PercentComplete") ?? "0"),
                    Predecessors = t.Elements(root.Name.Namespace + "PredecessorLink").Select(l => V(l, "PredecessorUID")).ToList(),
                });
            }
            foreach (var r in List(root, "Resources", "Resource"))
            {
                if (V(r, "IsNull") == "1" || V(r, "Name") == null)
                    continue;
                Resources.Add(new PlanResource
                {
                    Uid = V(r, "UID"), Id = V(r, "ID"), Name = V(r, "Name"), Initials = V(r, "Initials"), Group = V(r, "Group"),
                    Type = V(r, "Type") == "0" ? "Material" : V(r, "Type") == "2" ? "Cost" : "Work",
                    MaxUnits = Num(V(r, "MaxUnits") ?? "1"), StandardRate = Num(V(r, "StandardRate") ?? "0"),
                    OvertimeRate = Num(V(r, "OvertimeRate") ?? "0"),
                });
            }
            foreach (var a in List(root, "Assignments", "Assignment"))
            {
                var task = Tasks.FirstOrDefault(t => t.Uid == V(a, "TaskUID"));
                var res = Resources.FirstOrDefault(r => r.Uid == V(a, "ResourceUID"));
                if (task == null || res == null)
                    continue;
                Assignments.Add(new PlanAssignment
                {
                    Task = task, Resource = res,
                    Start = V(a, "Start") != null ? Date(V(a, "Start")) : task.Start,
                    Finish = V(a, "Finish") != null ? Date(V(a, "Finish")) : task.Finish,
                    Hours = Hours(V(a, "Work")),
                });
            }
        }

        /// <summary>The value of a project property; default(T) when the file does not set it.</summary>
        public T Get<T>(Key<T, PrjKey> key)
        {
            string s = key.Elements.Select(e => V(root, e)).FirstOrDefault(v => v != null);
            if (typeof(T) == typeof(Calendar))
                return (T)(object)calendars.FirstOrDefault(c => c.Uid == s);
            if (s == null)
                return default(T);
            if (key.Parse != null)
                return (T)key.Parse(s);
            if (typeof(T) == typeof(string))
                return (T)(object)s;
            if (typeof(T) == typeof(int))
                return (T)(object)Int(s);
            if (typeof(T) == typeof(double))
                return (T)(object)Num(s);
            if (typeof(T) == typeof(bool))
                return (T)(object)Bool(s);
            if (typeof(T) == typeof(NullableBool))
                return (T)(object)(NullableBool)Bool(s);
            if (typeof(T) == typeof(DateTime))
            {
                // xsd:time values (DefaultStartTime, DefaultFinishTime) are put on the project's start day.
                if (TimeSpan.TryParse(s, CultureInfo.InvariantCulture, out var time))
                    return (T)(object)Get(Prj.StartDate).Date.Add(time);
                return (T)(object)Date(s);
            }
            return (T)Enum.ToObject(typeof(T), Int(s));
        }

        public void Save(string fileName, SaveOptions options)
        {
            if (!(options is ImageSaveOptions image) || image.SaveFormat != SaveFileFormat.PNG)
                throw new NotSupportedException("Only PNG images can be saved.");
            ViewRenderer.Render(this, image, fileName);
        }

        /// <summary>Whether the project calendar works on this weekday (Monday to Friday when it does not say).</summary>
        internal bool IsWorkingDay(DayOfWeek day)
        {
            var entry = Get(Prj.Calendar)?.WeekDays.LastOrDefault(d => d.DayType == (DayType)((int)day + 1));
            return entry != null ? entry.DayWorking : day != DayOfWeek.Saturday && day != DayOfWeek.Sunday;
        }

        internal double HoursPerDay => Get(Prj.MinutesPerDay) > 0 ? Get(Prj.MinutesPerDay) / 60.0 : 8;

        private static IEnumerable<XElement> List(XElement e, string collection, string item) =>
            e.Elements(e.Name.Namespace + collection).Elements(e.Name.Namespace + item);

        private static string V(XElement e, string name) => e.Element(e.Name.Namespace + name)?.Value.Trim();

        private static int Int(string s) => (int)decimal.Parse(s, CultureInfo.InvariantCulture);

        private static double Num(string s) => double.Parse(s, CultureInfo.InvariantCulture);

        private static bool Bool(string s) => s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);

        private static DateTime Date(string s) => s == null ? default(DateTime) : DateTime.Parse(s, CultureInfo.InvariantCulture);

        private static double Hours(string s) => s == null ? 0 : XmlConvert.ToTimeSpan(s).TotalHours;
    }

    internal class PlanTask
    {
        public string Uid, Id, Name;
        public int Level, PercentComplete;
        public DateTime Start, Finish;
        public double Hours;
        public bool Summary, Milestone, Critical;
        public List<string> Predecessors;
    }

    internal class PlanResource
    {
        public string Uid, Id, Name, Initials, Group, Type;
        public double MaxUnits, StandardRate, OvertimeRate;
    }

    internal class PlanAssignment
    {
        public PlanTask Task;
        public PlanResource Resource;
        public DateTime Start, Finish;
        public double Hours;
    }
}
