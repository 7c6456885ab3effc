// Stand-in for Aspose.Tasks (Prj keys, NullableBool, project enums): the project properties the MS Project form
// reads. Each key names the MSPDI <Project> child element it comes from; enum values are the MSPDI codes.
using System;

namespace Aspose.Tasks
{
    /// <summary>Marks keys of project-level properties.</summary>
    public enum PrjKey
    {
    }

    public sealed class Key<T, TOwner>
    {
        internal readonly string[] Elements;
        internal readonly Func<string, object> Parse;

        internal Key(Func<string, object> parse, params string[] elements)
        {
            Parse = parse;
            Elements = elements;
        }
    }

    public struct NullableBool
    {
        private readonly bool defined, value;

        private NullableBool(bool value)
        {
            defined = true;
            this.value = value;
        }

        public static implicit operator bool(NullableBool b) => b.defined && b.value;

        public static implicit operator NullableBool(bool b) => new NullableBool(b);
    }

    public static class Prj
    {
        private static Key<T, PrjKey> K<T>(string element, Func<string, object> parse = null) => new Key<T, PrjKey>(parse, element);

        public static readonly Key<string, PrjKey> Name = K<string>("Name");
        public static readonly Key<string, PrjKey> Title = K<string>("Title");
        public static readonly Key<string, PrjKey> Subject = K<string>("Subject");
        public static readonly Key<string, PrjKey> Author = K<string>("Author");
        public static readonly Key<string, PrjKey> Manager = K<string>("Manager");
        public static readonly Key<string, PrjKey> Company = K<string>("Company");
        public static readonly Key<string, PrjKey> Category = K<string>("Category");
        public static readonly Key<string, PrjKey> Keywords = K<string>("Keywords");
        public static readonly Key<string, PrjKey> Comments = K<string>("Comments");
        public static readonly Key<string, PrjKey> LastAuthor = K<string>("LastAuthor");
        public static readonly Key<string, PrjKey> Template = K<string>("Template");
        public static readonly Key<string, PrjKey> CurrencyCode = K<string>("CurrencyCode");
        public static readonly Key<string, PrjKey> CurrencySymbol = K<string>("CurrencySymbol");
        public static readonly Key<string, PrjKey> HyperlinkBase = K<string>("HyperlinkBase");
        public static readonly Key<string, PrjKey> Uid = new Key<string, PrjKey>(null, "UID", "GUID");

        public static readonly Key<int, PrjKey> Revision = K<int>("Revision");
        public static readonly Key<int, PrjKey> SaveVersion = K<int>("SaveVersion");
        public static readonly Key<int, PrjKey> CriticalSlackLimit = K<int>("CriticalSlackLimit");
        public static readonly Key<int, PrjKey> CurrencyDigits = K<int>("CurrencyDigits");
        public static readonly Key<int, PrjKey> DaysPerMonth = K<int>("DaysPerMonth");
        public static readonly Key<int, PrjKey> MinutesPerDay = K<int>("MinutesPerDay");
        public static readonly Key<int, PrjKey> MinutesPerWeek = K<int>("MinutesPerWeek");

        public static readonly Key<double, PrjKey> DefaultOvertimeRate = K<double>("DefaultOvertimeRate");
        public static readonly Key<double, PrjKey> DefaultStandardRate = K<double>("DefaultStandardRate");

        public static readonly Key<DateTime, PrjKey> CreationDate = K<DateTime>("CreationDate");
        public static readonly Key<DateTime, PrjKey> StartDate = K<DateTime>("StartDate");
        public static readonly Key<DateTime, PrjKey> FinishDate = K<DateTime>("FinishDate");
        public static readonly Key<DateTime, PrjKey> LastPrinted = K<DateTime>("LastPrinted");
        public static readonly Key<DateTime, PrjKey> LastSaved = K<DateTime>("LastSaved");
        public static readonly Key<DateTime, PrjKey> CurrentDate = K<DateTime>("CurrentDate");
        public static readonly Key<DateTime, PrjKey> DefaultStartTime = K<DateTime>("DefaultStartTime");
        public static readonly Key<DateTime, PrjKey> DefaultFinishTime = K<DateTime>("DefaultFinishTime");
        public static readonly Key<DateTime, PrjKey> ExtendedCreationDate = K<DateTime>("ExtendedCreationDate");
        public static readonly Key<DateTime, PrjKey> StatusDate = K<DateTime>("StatusDate");
        public static readonly Key<DateTime, PrjKey> TimescaleStart = K<DateTime>("TimescaleStart");
        public static readonly Key<DateTime, PrjKey> TimescaleFinish = K<DateTime>("TimescaleFinish");

        public static readonly Key<NullableBool, PrjKey> ActualsInSync = K<NullableBool>("ActualsInSync");
        public static readonly Key<NullableBool, PrjKey> AdminProject = K<NullableBool>("AdminProject");
        public static readonly Key<NullableBool, PrjKey> AreEditableActualCosts = K<NullableBool>("EditableActualCosts");
        public static readonly Key<NullableBool, PrjKey> AutoAddNewResourcesAndTasks = K<NullableBool>("AutoAddNewResourcesAndTasks");
        public static readonly Key<NullableBool, PrjKey> Autolink = K<NullableBool>("Autolink");
        public static readonly Key<NullableBool, PrjKey> FiscalYearStart = K<NullableBool>("FiscalYearStart");
        public static readonly Key<NullableBool, PrjKey> InsertedProjectsLikeSummary = K<NullableBool>("InsertedProjectsLikeSummary");
        public static readonly Key<NullableBool, PrjKey> KeepTaskOnNearestWorkingTimeWhenMadeAutoScheduled = K<NullableBool>("KeepTaskOnNearestWorkingTimeWhenMadeAutoScheduled");
        public static readonly Key<NullableBool, PrjKey> MicrosoftProjectServerURL = K<NullableBool>("MicrosoftProjectServerURL");
        public static readonly Key<NullableBool, PrjKey> MoveCompletedEndsBack = K<NullableBool>("MoveCompletedEndsBack");
        public static readonly Key<NullableBool, PrjKey> MoveCompletedEndsForward = K<NullableBool>("MoveCompletedEndsForward");
        public static readonly Key<NullableBool, PrjKey> MoveRemainingStartsBack = K<NullableBool>("MoveRemainingStartsBack");
        public static readonly Key<NullableBool, PrjKey> MoveRemainingStartsForward = K<NullableBool>("MoveRemainingStartsForward");
        public static readonly Key<NullableBool, PrjKey> MultipleCriticalPaths = K<NullableBool>("MultipleCriticalPaths");
        public static readonly Key<NullableBool, PrjKey> NewTasksAreManual = K<NullableBool>("NewTasksAreManual");
        public static readonly Key<NullableBool, PrjKey> NewTasksEffortDriven = K<NullableBool>("NewTasksEffortDriven");
        public static readonly Key<NullableBool, PrjKey> NewTasksEstimated = K<NullableBool>("NewTasksEstimated");
        public static readonly Key<NullableBool, PrjKey> ProjectExternallyEdited = K<NullableBool>("ProjectExternallyEdited");
        public static readonly Key<NullableBool, PrjKey> RemoveFileProperties = K<NullableBool>("RemoveFileProperties");
        public static readonly Key<NullableBool, PrjKey> ScheduleFromStart = K<NullableBool>("ScheduleFromStart");
        public static readonly Key<NullableBool, PrjKey> SplitsInProgressTasks = K<NullableBool>("SplitsInProgressTasks");
        public static readonly Key<NullableBool, PrjKey> SpreadActualCost = K<NullableBool>("SpreadActualCost");
        public static readonly Key<NullableBool, PrjKey> SpreadPercentComplete = K<NullableBool>("SpreadPercentComplete");
        public static readonly Key<NullableBool, PrjKey> TaskUpdatesResource = K<NullableBool>("TaskUpdatesResource");
        public static readonly Key<NullableBool, PrjKey> UpdateManuallyScheduledTasksWhenEditingLinks = K<NullableBool>("UpdateManuallyScheduledTasksWhenEditingLinks");
        public static readonly Key<bool, PrjKey> ShowProjectSummaryTask = K<bool>("ShowProjectSummaryTask");

        public static readonly Key<BaselineType, PrjKey> BaselineForEarnedValue = K<BaselineType>("BaselineForEarnedValue");
        public static readonly Key<CurrencySymbolPositionType, PrjKey> CurrencySymbolPosition = K<CurrencySymbolPositionType>("CurrencySymbolPosition");
        public static readonly Key<DateFormat, PrjKey> DateFormat = K<DateFormat>("DateFormat");
        public static readonly Key<CostAccrualType, PrjKey> DefaultFixedCostAccrual = K<CostAccrualType>("DefaultFixedCostAccrual");
        public static readonly Key<EarnedValueMethodType, PrjKey> DefaultTaskEVMethod = K<EarnedValueMethodType>("DefaultTaskEVMethod");
        public static readonly Key<EarnedValueMethodType, PrjKey> EarnedValueMethod = K<EarnedValueMethodType>("EarnedValueMethod");
        public static readonly Key<TaskType, PrjKey> DefaultTaskType = K<TaskType>("DefaultTaskType");
        public static readonly Key<TimeUnitType, PrjKey> DurationFormat = K<TimeUnitType>("DurationFormat");
        // <WorkFormat> uses its own codes 1=m, 2=h, 3=d, 4=w, 5=mo.
        public static readonly Key<TimeUnitType, PrjKey> WorkFormat = K<TimeUnitType>("WorkFormat", s => (TimeUnitType)(int.Parse(s) * 2 + 1));
        public static readonly Key<Month, PrjKey> FyStartDate = K<Month>("FYStartDate");
        public static readonly Key<TaskStartDateType, PrjKey> NewTaskStartDate = K<TaskStartDateType>("NewTaskStartDate");
        // <WeekStartDay> counts from 0=Sunday, DayType from 1=Sunday.
        public static readonly Key<DayType, PrjKey> WeekStartDay = K<DayType>("WeekStartDay", s => (DayType)(int.Parse(s) + 1));

        /// <summary>The project calendar: the &lt;Calendar&gt; whose UID is &lt;CalendarUID&gt;.</summary>
        public static readonly Key<Calendar, PrjKey> Calendar = K<Calendar>("CalendarUID");
    }

    public enum BaselineType
    {
        Baseline, Baseline1, Baseline2, Baseline3, Baseline4, Baseline5, Baseline6, Baseline7, Baseline8, Baseline9, Baseline10
    }

    public enum CurrencySymbolPositionType
    {
        Before, After, BeforeWithSpace, AfterWithSpace
    }

    public enum DateFormat
    {
        Default
    }

    public enum CostAccrualType
    {
        Start = 1, Prorated, End
    }

    public enum EarnedValueMethodType
    {
        PercentComplete, PhysicalPercentComplete
    }

    public enum TaskType
    {
        FixedUnits, FixedDuration, FixedWork
    }

    public enum TimeUnitType
    {
        Minute = 3, ElapsedMinute, Hour, ElapsedHour, Day, ElapsedDay, Week, ElapsedWeek, Month, ElapsedMonth,
        Percent = 19, ElapsedPercent, Null,
        MinuteEstimated = 35, ElapsedMinuteEstimated, HourEstimated, ElapsedHourEstimated, DayEstimated, ElapsedDayEstimated,
        WeekEstimated, ElapsedWeekEstimated, MonthEstimated, ElapsedMonthEstimated,
        PercentEstimated = 51, ElapsedPercentEstimated, NullEstimated
    }

    public enum Month
    {
        January = 1, February, March, April, May, June, July, August, September, October, November, December
    }

    public enum TaskStartDateType
    {
        ProjectStartDate, CurrentDate
    }

    public enum DayType
    {
        Exception, Sunday, Monday, Tuesday, Wednesday, Thursday, Friday, Saturday
    }
}
