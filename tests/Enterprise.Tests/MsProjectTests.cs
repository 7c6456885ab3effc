/*
 * Exercises the project-plan viewer on a small plan written as XML: the tab charts, zoom steps,
 * saving a chart as an image, the project information group, and the error for unreadable input.
 * WithPlan writes the plan under an .mpp name, opens it with OpenFile before showing the form,
 * runs the test and closes the form in finally. Each tab hosts a module whose scrollable view
 * carries the chart, and AutoScrollMinSize serves throughout as the chart's pixel size. Ribbon
 * items are clicked by name.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTab;
using garnotro.Data;
using garnotro.Forms;
using garnotro.Hydra;
using garnotro.Resources;
using garnotro.Util;
using Xunit;

namespace Enterprise.Tests
{
    public class MsProjectTests
    {
        // A small plan in MSPDI XML: a calendar, a summary task, three tasks (two critical), a milestone, two resources.
        const string Plan = @"<?xml version='1.0' encoding='UTF-8'?>
<Project xmlns='http://schemas.microsoft.com/project'>
  <UID>7a1c5e2b-53d1-4c2e-9d0a-2f1e6b3c4d5e</UID><Name>Launch plan</Name><Title>Product launch</Title><Author>Ada</Author>
  <Revision>3</Revision><StartDate>2024-03-04T08:00:00</StartDate><FinishDate>2024-03-22T17:00:00</FinishDate>
  <ScheduleFromStart>1</ScheduleFromStart><CalendarUID>1</CalendarUID><MinutesPerDay>480</MinutesPerDay>
  <CurrencySymbol>$</CurrencySymbol><CurrencySymbolPosition>1</CurrencySymbolPosition><DefaultStandardRate>12.5</DefaultStandardRate>
  <WeekStartDay>1</WeekStartDay>
  <Calendars><Calendar><UID>1</UID><Name>Standard</Name><WeekDays>
    <WeekDay><DayType>1</DayType><DayWorking>0</DayWorking></WeekDay><WeekDay><DayType>2</DayType><DayWorking>1</DayWorking></WeekDay>
    <WeekDay><DayType>7</DayType><DayWorking>0</DayWorking></WeekDay></WeekDays></Calendar></Calendars>
  <Tasks>
    <Task><UID>0</UID><ID>0</ID><Name>Launch plan</Name><OutlineLevel>0</OutlineLevel><Summary>1</Summary><Start>2024-03-04T08:00:00</Start><Finish>2024-03-22T17:00:00</Finish></Task>
    <Task><UID>1</UID><ID>1</ID><Name>Design</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-04T08:00:00</Start><Finish>2024-03-08T17:00:00</Finish><Duration>PT40H0M0S</Duration><Critical>1</Critical><PercentComplete>50</PercentComplete></Task>
    <Task><UID>2</UID><ID>2</ID><Name>Build</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-11T08:00:00</Start><Finish>2024-03-21T17:00:00</Finish><Duration>PT72H0M0S</Duration><Critical>1</Critical><PredecessorLink><PredecessorUID>1</PredecessorUID></PredecessorLink></Task>
    <Task><UID>3</UID><ID>3</ID><Name>Write docs</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-11T08:00:00</Start><Finish>2024-03-15T17:00:00</Finish><Duration>PT40H0M0S</Duration></Task>
    <Task><UID>4</UID><ID>4</ID><Name>Launch</Name><OutlineLevel>1</OutlineLevel><Start>2024-03-22T17:00:00</Start><Finish>2024-03-22T17:00:00</Finish><Milestone>1</Milestone></Task>
  </Tasks>
  <Resources>
    <Resource><UID>1</UID><ID>1</ID><Name>Grace</Name><Initials>G</Initials><StandardRate>40</StandardRate></Resource>
    <Resource><UID>2</UID><ID>2</ID><Name>Alan</Name><Initials>A</Initials><StandardRate>35</StandardRate></Resource>
  </Resources>
  <Assignments>
    <Assignment><TaskUID>1</TaskUID><ResourceUID>1</ResourceUID><Work>PT40H0M0S</Work></Assignment>
    <Assignment><TaskUID>2</TaskUID><ResourceUID>1</ResourceUID><Work>PT72H0M0S</Work></Assignment>
    <Assignment><TaskUID>3</TaskUID><ResourceUID>2</ResourceUID><Work>PT40H0M0S</Work></Assignment>
  </Assignments>
</Project>";

        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own folder for the
        /// plan and for saved images.
        /// </summary>
        readonly string dir = TestEnvironment.NewFolder();

        string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Opens the plan in a shown form, runs test, then closes the form (which deletes its rendered charts).</summary>
        void WithPlan(Action<MsProjectForm> test)
        {
            var form = new MsProjectForm();
            try
            {
                // The content is XML under an .mpp name. FileType.mpp selects the reader, and the
                // open must succeed before the form is shown.
                Assert.Equal(FileOpenResult.True, form.OpenFile(Write("plan.mpp", Plan), FileType.mpp));
                form.Show();
                test(form);
            }
            finally
            {
                form.Close();
            }
        }

        static XtraTabControl Tabs(Form form) => (XtraTabControl)form.Controls.Find("xtraTabControl1", true).Single();

        /// <summary>The image module's view hosted on the page.</summary>
        static ScrollableControl View(XtraTabPage page) => (ScrollableControl)page.Controls[0].Controls.Cast<Control>().Single();

        /// <summary>
        /// Finds a ribbon item by its Name and raises its click, which runs the same handler as
        /// pressing the button.
        /// </summary>
        static void Click(Form form, string item) =>
            ((RibbonControl)form.Controls.Find("ribbon", true).Single()).Items.Single(i => i.Name == item).PerformClick();

        [Fact]
        public void EachTabShowsItsChart()
        {
            WithPlan(form =>
            {
                var tabs = Tabs(form);
                // The tab order is fixed, and the titles come from the localised strings.
                Assert.Equal(new[] { strings.MsProjectGantt, strings.MsProjectResourceSheet, strings.MsProjectResourceUsage, strings.MsProjectTaskSheet, strings.MsProjectTaskUsage },
                    tabs.TabPages.Select(p => p.Text));
                foreach (var page in tabs.TabPages)
                {
                    tabs.SelectedTabPage = page;
                    // DoEvents lets the tab switch finish and the newly selected view lay out
                    // before it is measured and drawn.
                    Application.DoEvents();
                    var view = View(page);
                    Assert.True(view.Visible);
                    // The chart covers the middle of the view.
                    using (var shot = new Bitmap(view.Width, view.Height))
                    {
                        // DrawToBitmap renders the view the way it paints, so the pixel check sees
                        // the chart without a screen capture.
                        view.DrawToBitmap(shot, new Rectangle(Point.Empty, view.Size));
                        Assert.NotEqual(view.BackColor.ToArgb(), shot.GetPixel(view.Width / 2, view.Height / 2).ToArgb());
                    }
                }
                // Five views, five different charts.
                Assert.Equal(5, tabs.TabPages.Select(p => View(p).AutoScrollMinSize).Distinct().Count());
            });
        }

        [Fact]
        public void ZoomsInOutActualAndFit()
        {
            WithPlan(form =>
            {
                var view = View(Tabs(form).SelectedTabPage);
                // The view itself implements IImmod, which reports the zoom in percent.
                var plugin = (IImmod)view;
                Size actual = view.AutoScrollMinSize;
                Assert.Equal(100, plugin.GetZoom());
                Click(form, "zoomInButton");
                Assert.Equal(125, plugin.GetZoom());
                // Zoom scales the chart size: at 125 percent the width is the actual width times
                // 1.25, rounded.
                Assert.Equal((int)Math.Round(actual.Width * 1.25), view.AutoScrollMinSize.Width);
                Click(form, "zoomOutButton");
                Click(form, "zoomOutButton");
                // Two steps out from 125 reach 66.
                Assert.Equal(66, plugin.GetZoom());
                // The smallest step is a floor.
                for (int i = 0; i < 6; i++)
                    Click(form, "zoomOutButton");
                // After six more steps out from 66 the zoom sits at 10 and goes no lower.
                Assert.Equal(10, plugin.GetZoom());
                Click(form, "zoomActualButton");
                // Actual size restores exactly the size measured before any zooming.
                Assert.Equal(actual, view.AutoScrollMinSize);
                Click(form, "zoomFitButton");
                Size fit = view.AutoScrollMinSize;
                // Fit keeps the chart inside the client area and has it touch at least one side.
                // Slack of up to a scroll bar's width or height plus one pixel is allowed on that
                // side.
                Assert.True(fit.Width <= view.ClientSize.Width && fit.Height <= view.ClientSize.Height);
                Assert.True(view.ClientSize.Width - fit.Width <= SystemInformation.VerticalScrollBarWidth + 1
                    || view.ClientSize.Height - fit.Height <= SystemInformation.HorizontalScrollBarHeight + 1);
            });
        }

        [Fact]
        public void SavesTheChartAsPngAndJpg()
        {
            WithPlan(form =>
            {
                // Measured at 100 percent, so each saved image must have the chart's actual pixel
                // size.
                Size chart = View(Tabs(form).SelectedTabPage).AutoScrollMinSize;
                // The same chart is saved once per extension. Comparing RawFormat's Guid shows
                // which encoder wrote each file.
                foreach (var (extension, format) in new[] { ("png", ImageFormat.Png), ("jpg", ImageFormat.Jpeg) })
                {
                    string target = Path.Combine(dir, "chart." + extension);
                    TestEnvironment.WithDialog(() => Click(form, "saveAsButton"), dialog =>
                    {
                        // The name offered is "<plan> - <tab>"; a full path typed there is where it saves.
                        dialog.Controls.OfType<ComboBox>().Single(c => c.Text == "plan - " + strings.MsProjectGantt).Text = target;
                        // Clicking the button whose text is Save accepts the typed path and closes
                        // the dialog.
                        dialog.Controls.OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                    });
                    // Image.FromFile keeps the file open until the image is disposed, hence the
                    // using.
                    using (var saved = Image.FromFile(target))
                    {
                        Assert.Equal(format.Guid, saved.RawFormat.Guid);
                        Assert.Equal(chart, saved.Size);
                    }
                }
            });
        }

        [Fact]
        public void FileInfoHasTheProjectInformationGroup()
        {
            WithPlan(form =>
            {
                // The file info is not ready right after opening, so the test polls until
                // GetFileInfo returns it.
                TestEnvironment.WaitFor(() => form.GetFileInfo() != null);
                var group = form.GetFileInfo().SpecificFileInfoGroups.Single();
                Assert.Equal(strings.MsProjInformation, group.Title);
                // First rather than Single, so a label that occurs more than once still resolves
                // to its first row.
                string Value(string label) => group.Items.First(i => i.Item1 == label).Item2;
                Assert.Equal("Launch plan", Value(strings.MsProjName));
                Assert.Equal("Ada", Value(strings.MsProjAuthor));
                Assert.Equal("3", Value(strings.MsProjRevision));
                // The expected start is formatted with the same CultureUtils call and pattern, so
                // the expectation follows the running culture rather than a fixed string.
                Assert.Equal(CultureUtils.GetDateString(new DateTime(2024, 3, 4, 8, 0, 0), "yyyy-MM-dd HH:mm tt"), Value(strings.MsProjStartDate));
                // The plan has no last-printed element, yet the row is still present with an empty
                // value.
                Assert.Equal("", Value(strings.MsProjLastPrinted));
                Assert.Equal("Standard", Value(strings.MsProjCalendarName));
                // The calendar has day types 1, 2 and 7, which MSPDI defines as Sunday, Monday and
                // Saturday. All three are listed, working or not.
                Assert.Equal("Sunday, Monday, Saturday", Value(strings.MsProjCalendarWeekdays));
                Assert.Equal("12.5", Value(strings.MsProjDefaultStandardRate));
                // Flags read as 1 or 0. The admin-project flag is absent from the plan and shows
                // 0.
                Assert.Equal("1", Value(strings.MsProjCalcSchedFromStart));
                Assert.Equal("0", Value(strings.MsProjAdminProject));
                // CurrencySymbolPosition 1 reads as After, and WeekStartDay 1 as Monday.
                Assert.Equal("After", Value(strings.MsProjCurrencySymbolPos));
                Assert.Equal("Monday", Value(strings.MsProjWeekStartDay));
            });
        }

        [Fact]
        public void AnUnreadableFileShowsTheError()
        {
            string message = null;
            using (var form = new MsProjectForm())
            {
                // OpenFile shows a message box before returning False, so the call itself runs
                // inside WithDialog.
                TestEnvironment.WithDialog(() => Assert.Equal(FileOpenResult.False, form.OpenFile(Write("broken.mpp", "not a project"), FileType.mpp)), box =>
                {
                    // The box's text sits in the private field msgbox_text and is read by
                    // reflection before the box is closed.
                    message = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                });
            }
            // The message is the localised load-error text followed by the file name in brackets.
            Assert.Equal(strings.MsProjectErrorLoadingData + " (broken.mpp)", message);
        }
    }
}
