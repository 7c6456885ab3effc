// Stand-in for Aspose.Tasks (Calendar, WeekDay): a project calendar read from an MSPDI <Calendar> element.
using System.Collections;
using System.Collections.Generic;

namespace Aspose.Tasks
{
    public class Calendar
    {
        internal string Uid;

        public string Name { get; internal set; }

        public WeekDayCollection WeekDays { get; } = new WeekDayCollection();
    }

    public class WeekDayCollection : IEnumerable<WeekDay>
    {
        internal readonly List<WeekDay> Items = new List<WeekDay>();

        public IEnumerator<WeekDay> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }

    public class WeekDay
    {
        public DayType DayType { get; internal set; }

        internal bool DayWorking;
    }
}
