/*
 * Shows a Microsoft Project file as five read-only picture tabs (Gantt, resource sheet, resource
 * usage, task sheet, task usage) plus a metadata panel. OpenFile loads the file into an
 * Aspose.Tasks Project, starts the file-info load and renders the first tab. Each tab is rendered
 * once, on demand, by loadChart: createPng saves the project as a PNG in the temp cache, and that
 * image is opened in the tab's own immod viewer plugin. The viewer plugin is reached through the
 * page's Tag. The ribbon zoom, print and save buttons act on the plugin of the selected tab, and
 * FormClosing deletes every PNG recorded in tempPaths.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using garnotro.Controls;
using garnotro.Hydra;
using RemObjects.Hydra.CrossPlatform;
using garnotro.Helper;
using garnotro.Data;
using DevExpress.XtraTab;
using System.Threading;
using RemObjects.Hydra;
using System.Drawing;
using garnotro.Util;
using DevExpress.XtraEditors;
using garnotro.Resources;
using Aspose.Tasks;
using Aspose.Tasks.Saving;
using Aspose.Tasks.Visualization;
using Calendar = Aspose.Tasks.Calendar;
using garnotro.Properties;

namespace garnotro.Forms
{
    public partial class MsProjectForm : RibbonForm, IFileTypeOpener, IImmodHost, IHYCrossPlatformInterface, IFileInfoLoaderCallbacks
    {
        /// <summary>
        /// Zoom percentages for stepping. Both zoom loops assume the array is sorted ascending,
        /// with the first entry as the minimum and the last as the maximum.
        /// </summary>
        private static int[] ZoomLevels =
            {10, 25, 33, 50, 66, 100, 125, 150, 200, 400, 800, 1000};

        /// <summary>
        /// Set by OpenFile and used for the window title, the file-info load and the default Save
        /// As name.
        /// </summary>
        private string currentFilePath;
        private FileType currentFileType;
        private FileInfoControl fileInfoControl;
        /// <summary>
        /// The layout returned by FileInfoHelper.CreateLayoutControl. ToggleFileInfoView shows or
        /// hides the info panel through it.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        /// <summary>
        /// Loads the unmanaged immod module once. All five viewer plugins are created from it.
        /// </summary>
        private ModuleManager moduleManager1 = null;
        /// <summary>
        /// One separate viewer instance per tab, so that zoom and the open image stay independent
        /// between tabs.
        /// </summary>
        private IHYCrossPlatformPlugin ganttPlugin;
        private IHYCrossPlatformPlugin rSheetPlugin;
        private IHYCrossPlatformPlugin rUsagePlugin;
        private IHYCrossPlatformPlugin tSheetPlugin;
        private IHYCrossPlatformPlugin tUsagePlugin;
        /// <summary>
        /// Holds true once a page's PNG has been rendered and hosted. This stops loadChart from
        /// rendering a page twice.
        /// </summary>
        private Dictionary<XtraTabPage, bool> pluginLoadedDic;
        /// <summary>
        /// Tells createPng which view to draw for each tab page.
        /// </summary>
        private Dictionary<XtraTabPage, PngChartType> pluginPngTypeDic;
        /// <summary>
        /// Every PNG written by loadChart. FormClosing deletes them.
        /// </summary>
        private List<string> tempPaths;

        // Data
        private Aspose.Tasks.Project project;

        /// <summary>
        /// One value per tab. createPng maps each value to an Aspose PresentationFormat.
        /// </summary>
        private enum PngChartType
        {
            Gantt, ResourceSheet, ResourceUsage, TaskSheet, TaskUsage
        }

        /// <summary>
        /// A null file type gives a null category, and Equals then returns false, so nothing is
        /// opened.
        /// </summary>
        public static bool CanOpen(FileType filetype)
        {
            return FileTypeCategory.MsProject.Equals(filetype?.Category);
        }

        public MsProjectForm()
        {
            InitializeComponent();

            // The license is set before any Project is built, so that later Aspose calls run under
            // it.
            new License().SetLicense("Aspose.Total.lic");

            moduleManager1 = new ModuleManager();
            // The path is the process directory plus lib\immod.dll. The five CreateInstance calls
            // below depend on this load succeeding.
            moduleManager1.LoadUnmanagedModule(FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + @"lib\immod.dll");
            ganttPlugin = moduleManager1.CreateInstance("ImmodVisualPlugin");
            rSheetPlugin = moduleManager1.CreateInstance("ImmodVisualPlugin");
            rUsagePlugin = moduleManager1.CreateInstance("ImmodVisualPlugin");
            tSheetPlugin = moduleManager1.CreateInstance("ImmodVisualPlugin");
            tUsagePlugin = moduleManager1.CreateInstance("ImmodVisualPlugin");

            // Replaces the designer's fixed English captions with localized strings.
            ribbonPage1.Text = strings.RibbonPageHome;
            ribbonPageGroup1.Text = strings.RibbonPageCommon;
            ribbonPageGroup2.Text = strings.RibbonPageView;

            saveAsButton.Caption = strings.SaveAs;
            printButton.Caption = strings.Print;

            zoomInButton.Caption = strings.ZoomIn;
            zoomOutButton.Caption = strings.ZoomOut;
            zoomActualButton.Caption = strings.ZoomActual;
            zoomFitButton.Caption = strings.ZoomFit;

            xtraTabPage1.Text = strings.MsProjectGantt;
            xtraTabPage2.Text = strings.MsProjectResourceSheet;
            xtraTabPage3.Text = strings.MsProjectResourceUsage;
            xtraTabPage4.Text = strings.MsProjectTaskSheet;
            xtraTabPage5.Text = strings.MsProjectTaskUsage;

            // Each page's Tag holds its plugin. getPlugin reads the Tag back, so the ribbon
            // handlers can find the plugin from the selected page alone.
            xtraTabPage1.Tag = ganttPlugin;
            xtraTabPage2.Tag = rSheetPlugin;
            xtraTabPage3.Tag = rUsagePlugin;
            xtraTabPage4.Tag = tSheetPlugin;
            xtraTabPage5.Tag = tUsagePlugin;

            // Every page starts unrendered. loadChart flips a page's flag only after its PNG has
            // been hosted successfully.
            pluginLoadedDic = new Dictionary<XtraTabPage, bool>();
            pluginLoadedDic.Add(xtraTabPage1, false);
            pluginLoadedDic.Add(xtraTabPage2, false);
            pluginLoadedDic.Add(xtraTabPage3, false);
            pluginLoadedDic.Add(xtraTabPage4, false);
            pluginLoadedDic.Add(xtraTabPage5, false);

            pluginPngTypeDic = new Dictionary<XtraTabPage, PngChartType>();
            pluginPngTypeDic.Add(xtraTabPage1, PngChartType.Gantt);
            pluginPngTypeDic.Add(xtraTabPage2, PngChartType.ResourceSheet);
            pluginPngTypeDic.Add(xtraTabPage3, PngChartType.ResourceUsage);
            pluginPngTypeDic.Add(xtraTabPage4, PngChartType.TaskSheet);
            pluginPngTypeDic.Add(xtraTabPage5, PngChartType.TaskUsage);

            // The UI culture is turned into the viewer's locale code once and applied to all five
            // plugins below.
            int locale = ImageForm.GetImageEnCodeForUiCulture(Thread.CurrentThread.CurrentUICulture);
            var pages = new List<XtraTabPage>();
            pages.Add(xtraTabPage1);
            pages.Add(xtraTabPage2);
            pages.Add(xtraTabPage3);
            pages.Add(xtraTabPage4);
            pages.Add(xtraTabPage5);

            foreach (var page in pages)
            {
                // getPlugin returns null when a Tag does not carry both plugin interfaces, so such
                // a page is skipped here.
                var plugin = getPlugin(page);
                if (plugin != null)
                {
                    plugin.SetLocale(locale);
                    // Starts with the down-sampling filter. setResampleFilter switches it per zoom
                    // step later.
                    plugin.SetResampleFilter((int)ResampleFilter.downSample);
                }
            }

            tempPaths = new List<string>();

            // Init layoutControl
            Tuple<DevExpress.XtraLayout.LayoutControl, FileInfoControl> retVal = FileInfoHelper.CreateLayoutControl(this, xtraTabControl1, true);
            // The helper receives the tab control and returns the wrapping layout together with
            // the info control. Both are kept for ToggleFileInfoView and OnFileInfoLoaded.
            layoutControl = retVal.Item1;
            fileInfoControl = retVal.Item2;
        }

        private void updateFileInfo()
        {
            // The form passes itself as the callback target, so the result arrives in
            // OnFileInfoLoaded.
            var fileInfoLoader = new FileInfoLoader(this);
            fileInfoLoader.Execute(currentFilePath, currentFileType, true, false, false);
        }

        public void OnFileInfoLoaded(garnotro.Data.FileInfo fileInfo)
        {
            // Stops here if the form was already disposed by the time the loader calls back.
            if (IsDisposed) return;
            if (fileInfoControl != null)
            {
                // Adds the project metadata group built from the loaded Project before the control
                // is refreshed, so the project fields appear with the general file info.
                fileInfo.AddSpecificFileInfoGroup(getMsProjMetadata());
                fileInfoControl.RefreshFileInfo(fileInfo);
            }
        }

        /// <summary>
        /// Delegates to the helper using the layout created in the constructor.
        /// </summary>
        public void ToggleFileInfoView()
        {
            FileInfoHelper.ToggleFileInfoView(layoutControl);
        }

        public FileOpenResult OpenFile(string filePath, FileType fileType)
        {
            // The path and type are stored before loading, so that the title and the error message
            // can use the file name even when loading fails.
            currentFilePath = filePath;
            currentFileType = fileType;

            this.Text = GetCurrentFileName();
            try
            {
                // Parses the whole file. An unreadable or unsupported file throws, and the catch
                // below handles it.
                project = new Aspose.Tasks.Project(filePath);

                updateFileInfo();
                // Renders the Gantt tab at once. loadChart shows its own error and returns without
                // throwing, so a failed chart still lets OpenFile return True.
                loadChart(xtraTabPage1);
            }
            catch (Exception)
            {
                // The host closes the form on False without a message of its own.
                popLoadError(GetCurrentFileName());
                return FileOpenResult.False;
            }

            // The rating flow is allowed only after a successful open.
            allowMssRatingOnClose = true;
            return FileOpenResult.True;
        }

        public string GetCurrentFilePath()
        {
            return this.currentFilePath;
        }

        public string GetCurrentFileName()
        {
            // Strips the directory from the stored path. The result is used as the window title
            // and in error messages.
            return FileUtils.GetFileName(this.currentFilePath);
        }

        public garnotro.Data.FileInfo GetFileInfo()
        {
            // Returns whatever the info control holds at the moment, which may be before the
            // loader has called back.
            return fileInfoControl.GetCurrentFileInfo();
        }

        /// <summary>
        /// The project is only ever read and rendered, so there are never unsaved changes to
        /// report.
        /// </summary>
        public bool IsModified()
        {
            return false;
        }

        /// <summary>
        /// Closing always succeeds. The temp PNGs are removed in FormClosing instead.
        /// </summary>
        public bool CloseFile()
        {
            return true;
        }

        public void TearDown()
        {
        }

        /// <summary>
        /// Returns the page's plugin only if its Tag implements both the visual plugin interface
        /// and IImmod. Otherwise it returns null, and every caller treats null as "nothing to do".
        /// </summary>
        private IImmod getPlugin(XtraTabPage page)
        {
            var plugin = page.Tag;
            if (plugin != null && plugin is IHYCrossPlatformVisualPlugin && plugin is IImmod)
            {
                return plugin as IImmod;
            }
            return null;
        }

        /// <summary>
        /// Renders the first page again. If OpenFile already rendered it, the loaded flag makes
        /// this call do nothing.
        /// </summary>
        private void MsProjectForm_Load(object sender, EventArgs e)
        {
            loadChart(xtraTabPage1);
            var immodPlugin = getPlugin(xtraTabPage1);
            if (immodPlugin != null)
            {
                // Only the Gantt tab's plugin is given this form as its host. It then starts at
                // 100 percent zoom.
                immodPlugin.SetHost(this);
                immodPlugin.Zoom(100);
            }
        }

        /// <summary>
        /// Renders a page to PNG and hosts it the first time that page is needed. Later calls
        /// return at once.
        /// </summary>
        private void loadChart(XtraTabPage page)
        {
            bool loaded;
            // For a page missing from the dictionary, TryGetValue leaves loaded false, so such a
            // page is still attempted.
            pluginLoadedDic.TryGetValue(page, out loaded);
            if (!loaded)
            {
                var plugin = getPlugin(page);
                if (plugin == null)
                {
                    popLoadError(page.Text);
                    return;
                }

                // The temp file is named after the localized tab caption plus the png extension,
                // for example "Gantt.png".
                var outputPath = FileUtils.GetTempCacheFilePath(page.Text + "." + FileType.png.Extension);
                try
                {
                    PngChartType type;
                    // A page missing from the map gets the enum default, Gantt, and createPng also
                    // falls back to Gantt.
                    pluginPngTypeDic.TryGetValue(page, out type);
                    // Both a false return and an exception show the error and leave the page
                    // flagged as unrendered, so a later selection tries again.
                    if (!createPng(type, outputPath))
                    {
                        popLoadError(page.Text);
                        return;
                    }
                }
                catch (Exception)
                {
                    popLoadError(page.Text);
                    return;
                }

                // The path is recorded only after the PNG was written, so FormClosing deletes only
                // files that exist.
                tempPaths.Add(outputPath);

                plugin.OpenFile(outputPath, false);
                plugin.SetMouseWheelMode((int)MouseWheelMode.AttachToDocViewer);

                ((HostPanel)page.Controls[0]).HostPlugin(plugin as IBasePlugin);
                pluginLoadedDic[page] = true;
            }
        }

        private void popLoadError(string itemName)
        {
            // The message shows the localized error text followed by the page caption or file name
            // in parentheses.
            XtraMessageBox.Show(strings.MsProjectErrorLoadingData + " (" + itemName + ")", strings.Error, MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
        }

        private void xtraTabControl1_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            // Runs before the new page is shown, so its chart is rendered lazily the first time
            // the tab is chosen.
            loadChart(e.Page);
        }

        /// <summary>
        /// Draws one view of the loaded project into a PNG at outputPath. It returns true after
        /// saving, and failures reach the caller as exceptions.
        /// </summary>
        private bool createPng(PngChartType type, string outputPath)
        {
            var imageSaveOptions = new ImageSaveOptions(Aspose.Tasks.Saving.SaveFileFormat.PNG);
            switch (type)
            {
                case PngChartType.Gantt:
                    imageSaveOptions.PresentationFormat = PresentationFormat.GanttChart;
                    break;
                case PngChartType.ResourceSheet:
                    imageSaveOptions.PresentationFormat = PresentationFormat.ResourceSheet;
                    break;
                case PngChartType.ResourceUsage:
                    imageSaveOptions.PresentationFormat = PresentationFormat.ResourceUsage;
                    break;
                case PngChartType.TaskSheet:
                    imageSaveOptions.PresentationFormat = PresentationFormat.TaskSheet;
                    break;
                case PngChartType.TaskUsage:
                    imageSaveOptions.PresentationFormat = PresentationFormat.TaskUsage;
                    break;
                default:
                    imageSaveOptions.PresentationFormat = PresentationFormat.GanttChart;
                    break;
            }

            // The image covers the project from its start date to its finish date.
            imageSaveOptions.StartDate = project.Get<DateTime>(Prj.StartDate);
            imageSaveOptions.EndDate = project.Get<DateTime>(Prj.FinishDate);
            // Whole days in the project span choose the timescale. For example, 1000 days is over
            // 900, giving Years; 400 days gives Months; 60 days leaves the library's default
            // Timescale.
            int daysBetween = (project.Get<DateTime>(Prj.FinishDate) - project.Get<DateTime>(Prj.StartDate)).Days;
            if (daysBetween > 900)
            {
                imageSaveOptions.Timescale = Timescale.Years;
            }
            else if (daysBetween > 75)
            {
                imageSaveOptions.Timescale = Timescale.Months;
            }
            // Critical tasks are marked, the legend is drawn once rather than on each page, and a
            // single dashed cornflower-blue line is drawn between Gantt rows.
            imageSaveOptions.MarkCriticalTasks = true;
            imageSaveOptions.LegendOnEachPage = false;
            imageSaveOptions.Gridlines = new List<Gridline>();
            var gridline = new Gridline();
            gridline.GridlineType = GridlineType.GanttRow;
            gridline.Color = Color.CornflowerBlue;
            gridline.Pattern = LinePattern.Dashed;
            imageSaveOptions.Gridlines.Add(gridline);
            // Writes the image file at outputPath using the options set above.
            project.Save(outputPath, imageSaveOptions);
            return true;
        }

        private void MsProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Deletes each PNG this form rendered. The list stays empty if no chart ever loaded.
            foreach (string tempPath in tempPaths)
            {
                FileUtils.DeleteFile(tempPath);
            }
        }

        /// <summary>
        /// Host callback from the viewer plugin. Status messages are ignored.
        /// </summary>
        public void OnStateUpdated(string msg)
        {
            // do nothing
        }

        /// <summary>
        /// Host callback from the viewer plugin. The ribbon reads the zoom fresh with GetZoom, so
        /// nothing is stored here.
        /// </summary>
        public void OnZoomChanged(double newZoom)
        {
            // do nothing
        }

        // Ribbon

        private void zoomOutButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Acts on the plugin of the tab shown now. Pages without a valid plugin ignore the
            // button.
            var plugin = getPlugin(xtraTabControl1.SelectedTabPage);
            if (plugin != null)
            {
                double currentZoom = plugin.GetZoom();

                // At or below the smallest level, the handler beeps and keeps the current zoom.
                if (currentZoom <= ZoomLevels[0])
                {
                    playBeep();
                    return;
                }

                // Determine next zoom level
                double newZoomLevel = ZoomLevels[0];
                // Scans from the top for the largest level below the current zoom. For example,
                // 120 gives 100, and exactly 100 gives 66, so each click always moves down at
                // least one level.
                for (int i = ZoomLevels.Length - 1; i >= 0; i--)
                {
                    if (currentZoom > ZoomLevels[i])
                    {
                        newZoomLevel = ZoomLevels[i];
                        break;
                    }
                }

                // The filter is chosen from the target zoom before zooming, so the new scale is
                // resampled with it.
                setResampleFilter(plugin, newZoomLevel);
                plugin.Zoom(newZoomLevel);
            }
        }

        /// <summary>
        /// Uses Bicubic at 100 percent and above, and down-sampling below 100. For example, 66
        /// gives downSample and 125 gives Bicubic.
        /// </summary>
        private void setResampleFilter(IImmod plugin, double zoom)
        {
            int sampleType;
            if (zoom >= 100)
            {
                sampleType = (int)ResampleFilter.Bicubic;
            }
            else
            {
                sampleType = (int)ResampleFilter.downSample;
            }
            plugin.SetResampleFilter(sampleType);
        }

        private void playBeep()
        {
            System.Media.SystemSounds.Beep.Play();
        }

        private void zoomInButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var plugin = getPlugin(xtraTabControl1.SelectedTabPage);
            if (plugin != null)
            {
                double currentZoom = plugin.GetZoom();

                // At or above the largest level (1000), the handler beeps and does not zoom.
                if (currentZoom >= ZoomLevels[ZoomLevels.Length - 1])
                {
                    playBeep();
                    return;
                }

                // Determine next zoom level
                double newZoomLevel = ZoomLevels[ZoomLevels.Length - 1];
                // Scans from the bottom for the smallest level above the current zoom. For
                // example, 120 gives 125, and exactly 125 gives 150.
                for (int i = 0; i < ZoomLevels.Length; i++)
                {
                    if (currentZoom < ZoomLevels[i])
                    {
                        newZoomLevel = ZoomLevels[i];
                        break;
                    }
                }

                setResampleFilter(plugin, newZoomLevel);
                plugin.Zoom(newZoomLevel);
            }
        }

        private void zoomActualButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var plugin = getPlugin(xtraTabControl1.SelectedTabPage);
            if (plugin != null)
            {
                // Jumps straight to 100 percent, the same value the Gantt tab starts with.
                plugin.Zoom(100);
            }
        }

        private void zoomFitButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var plugin = getPlugin(xtraTabControl1.SelectedTabPage);
            if (plugin != null)
            {
                // The plugin works out the fitting scale itself.
                plugin.ZoomFit();
            }
        }

        private void printButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var plugin = getPlugin(xtraTabControl1.SelectedTabPage);
            if (plugin != null)
            {
                // Prints the image shown on the selected tab.
                plugin.Print();
            }
        }

        private void saveAsButton_ItemClick(object sender, ItemClickEventArgs e)
        {
            var curPage = xtraTabControl1.SelectedTabPage;
            var plugin = getPlugin(curPage);
            if (plugin != null)
            {
                // Builds a file-dialog filter of "Type (*.ext)|*.ext" pairs. Every part after the
                // first starts with "|", so the joined string alternates description and pattern,
                // with JPEG listed first.
                var jpegFilter = FileType.jpg.Type + " (*." + FileType.jpg.Extension + ")|*." + FileType.jpg.Extension;
                var pngFilter = "|" + FileType.png.Type + " (*." + FileType.png.Extension + ")|*." + FileType.png.Extension;
                var gifFilter = "|" + FileType.gif.Type + " (*." + FileType.gif.Extension + ")|*." + FileType.gif.Extension;
                var tiffFilter = "|" + FileType.tiff.Type + " (*." + FileType.tiff.Extension + ")|*." + FileType.tiff.Extension;
                var bmpFilter = "|" + FileType.bmp.Type + " (*." + FileType.bmp.Extension + ")|*." + FileType.bmp.Extension;
                var tgaFilter = "|" + FileType.tga.Type + " (*." + FileType.tga.Extension + ")|*." + FileType.tga.Extension;
                var jp2Filter = "|" + FileType.jp2.Type + " (*." + FileType.jp2.Extension + ")|*." + FileType.jp2.Extension;
                var pdfFilter = "|" + FileType.pdf.Type + " (*." + FileType.pdf.Extension + ")|*." + FileType.pdf.Extension;

                var filter = jpegFilter + pngFilter + gifFilter + tiffFilter + bmpFilter + tgaFilter + jp2Filter + pdfFilter;
                // The default name is the source file name without its extension, plus " - " and
                // the tab caption.
                string defaultFilename = FileUtils.GetFileNameWithoutExtension(currentFilePath) + " - " + curPage.Text;
                // Only a Failed result shows the error. A cancelled or successful save stays
                // silent.
                if (plugin.ShowSaveAsDialog(filter, defaultFilename) == (int)SaveResult.Failed)
                {
                    XtraMessageBox.Show(
                        strings.ErrorWhileSavingPrompt1 + "  " + strings.ErrorWhileSavingPrompt2 + " " +
                        strings.ImageSaveError, strings.Error,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        // File info helpers

        private string GetDateString(DateTime dateTime)
        {
            // A year of 1 means DateTime.MinValue, which this code treats as an unset date and
            // shows as an empty string.
            if (dateTime.Year > 1)
            {
                // Passes a 12-hour pattern with an AM/PM designator to the culture helper.
                return Util.CultureUtils.GetDateString(dateTime, "yyyy-MM-dd hh:mm tt");
            }
            else
            {
                return "";
            }
        }

        private string GetNullableBoolString(NullableBool nullableBool)
        {
            // The value converts to bool in the condition, giving "1" for true and "0" for false.
            return nullableBool ? "1" : "0";
        }

        private FileInfoGroup getMsProjMetadata()
        {
            // The group's pixel offset is 40, scaled to the current DPI.
            var group = new FileInfoGroup(strings.MsProjInformation);
            group.PixelOffset = DpiUtils.GetScaledDpiValue(40);

            // Prints up to two decimals and drops trailing zeros. For example, 12.5 gives "12.5",
            // 3.14159 gives "3.14" and 7 gives "7".
            var numberformat = "{0:0.##}";

            // With no project loaded, the method returns null instead of a partial group.
            if (project == null)
                return null;

            group.AddItem(strings.MsProjName, project.Get<string>(Prj.Name));
            group.AddItem(strings.MsProjTitle, project.Get<string>(Prj.Title));
            group.AddItem(strings.MsProjSubject, project.Get<string>(Prj.Subject));
            group.AddItem(strings.MsProjAuthor, project.Get<string>(Prj.Author));
            group.AddItem(strings.MsProjManager, project.Get<string>(Prj.Manager));
            group.AddItem(strings.MsProjCompany, project.Get<string>(Prj.Company));
            group.AddItem(strings.MsProjCategory, project.Get<string>(Prj.Category));
            group.AddItem(strings.MsProjKeywords, project.Get<string>(Prj.Keywords));
            group.AddItem(strings.MsProjComments, project.Get<string>(Prj.Comments));
            // Integer fields are turned into text by appending an empty string. Enum fields
            // further down use their ToString names.
            group.AddItem(strings.MsProjRevision, project.Get<int>(Prj.Revision) + "");
            group.AddItem(strings.MsProjCreationDate, GetDateString(project.Get<DateTime>(Prj.CreationDate)));
            group.AddItem(strings.MsProjStartDate, GetDateString(project.Get<DateTime>(Prj.StartDate)));
            group.AddItem(strings.MsProjFinishDate, GetDateString(project.Get<DateTime>(Prj.FinishDate)));
            group.AddItem(strings.MsProjLastAuthor, project.Get<string>(Prj.LastAuthor));
            group.AddItem(strings.MsProjLastPrinted, GetDateString(project.Get<DateTime>(Prj.LastPrinted)));
            group.AddItem(strings.MsProjLastSaved, GetDateString(project.Get<DateTime>(Prj.LastSaved)));
            group.AddItem(strings.MsProjSaveVersion, project.Get<int>(Prj.SaveVersion) + "");
            group.AddItem(strings.MsProjTemplateUsed, project.Get<string>(Prj.Template));
            group.AddItem(strings.MsProjActualWorkSynced, GetNullableBoolString(project.Get<NullableBool>(Prj.ActualsInSync)));
            group.AddItem(strings.MsProjAdminProject, GetNullableBoolString(project.Get<NullableBool>(Prj.AdminProject)));
            group.AddItem(strings.MsProjActualCostsEditable, GetNullableBoolString(project.Get<NullableBool>(Prj.AreEditableActualCosts)));
            group.AddItem(strings.MsProjAutoAddResTasks, GetNullableBoolString(project.Get<NullableBool>(Prj.AutoAddNewResourcesAndTasks)));
            group.AddItem(strings.MsProjLinkTasks, GetNullableBoolString(project.Get<NullableBool>(Prj.Autolink)));
            group.AddItem(strings.MsProjBaselineForEv, project.Get<BaselineType>(Prj.BaselineForEarnedValue).ToString());
            // The calendar rows are added only when the project has a calendar.
            Calendar cal = project.Get<Calendar>(Prj.Calendar);
            if (cal != null)
            {
                group.AddItem(strings.MsProjCalendarName, cal.Name);
                WeekDayCollection workingDays = cal.WeekDays;
                string workingDaysString = "";
                if (workingDays != null)
                {
                    // Joins the DayType names with ", ", adding the separator only after the first
                    // entry. A null day collection gives an empty string.
                    foreach (WeekDay workingDay in workingDays)
                    {
                        if (!string.IsNullOrEmpty(workingDaysString))
                            workingDaysString += ", ";

                        workingDaysString += workingDay.DayType.ToString();
                    }
                }
                group.AddItem(strings.MsProjCalendarWeekdays, workingDaysString);
            }
            // Fields after the calendar block are added in the same way whether or not a calendar
            // exists.
            group.AddItem(strings.MsProjCriticalSlackLimit, project.Get<int>(Prj.CriticalSlackLimit) + "");
            group.AddItem(strings.MsProjCurrencyCode, project.Get<string>(Prj.CurrencyCode));
            group.AddItem(strings.MsProjCurrencyDigits, project.Get<int>(Prj.CurrencyDigits) + "");
            group.AddItem(strings.MsProjCurrencySymbol, project.Get<string>(Prj.CurrencySymbol));
            group.AddItem(strings.MsProjCurrencySymbolPos, project.Get<CurrencySymbolPositionType>(Prj.CurrencySymbolPosition).ToString());
            group.AddItem(strings.MsProjCurrentDate, GetDateString(project.Get<DateTime>(Prj.CurrentDate)));
            group.AddItem(strings.MsProjDateFormat, project.Get<DateFormat>(Prj.DateFormat).ToString());
            group.AddItem(strings.MsProjDaysPerMonth, project.Get<int>(Prj.DaysPerMonth) + "");
            group.AddItem(strings.MsProjDefaultFinishTime, GetDateString(project.Get<DateTime>(Prj.DefaultFinishTime)));
            group.AddItem(strings.MsProjDefFixedCostAccrual, project.Get<CostAccrualType>(Prj.DefaultFixedCostAccrual).ToString());
            group.AddItem(strings.MsProjDefaultOvertimeRate, String.Format(numberformat, project.Get<double>(Prj.DefaultOvertimeRate)));
            group.AddItem(strings.MsProjDefaultStandardRate, String.Format(numberformat, project.Get<double>(Prj.DefaultStandardRate)));
            group.AddItem(strings.MsProjDefaultStartTime, GetDateString(project.Get<DateTime>(Prj.DefaultStartTime)));
            group.AddItem(strings.MsProjDefaultEvMethod, project.Get<EarnedValueMethodType>(Prj.DefaultTaskEVMethod).ToString());
            group.AddItem(strings.MsProjDefaultTaskType, project.Get<TaskType>(Prj.DefaultTaskType).ToString());
            group.AddItem(strings.MsProjDurationFormat, project.Get<TimeUnitType>(Prj.DurationFormat).ToString());
            group.AddItem(strings.MsProjEarnedValueMethod, project.Get<EarnedValueMethodType>(Prj.EarnedValueMethod).ToString());
            group.AddItem(strings.MsProjExtendedCreateDate, GetDateString(project.Get<DateTime>(Prj.ExtendedCreationDate)));
            group.AddItem(strings.MsProjFiscalYearStart, GetNullableBoolString(project.Get<NullableBool>(Prj.FiscalYearStart)));
            group.AddItem(strings.MsProjFiscalYearStartDate, project.Get<Month>(Prj.FyStartDate).ToString());
            group.AddItem(strings.MsProjHyperlinkBase, project.Get<string>(Prj.HyperlinkBase));
            group.AddItem(strings.MsProjSubtasksInSummary, GetNullableBoolString(project.Get<NullableBool>(Prj.InsertedProjectsLikeSummary)));
            group.AddItem(strings.MsProjMoveTasksToNearestTime, GetNullableBoolString(project.Get<NullableBool>(Prj.KeepTaskOnNearestWorkingTimeWhenMadeAutoScheduled)));
            group.AddItem(strings.MsProjServerUrl, GetNullableBoolString(project.Get<NullableBool>(Prj.MicrosoftProjectServerURL)));
            group.AddItem(strings.MsProjMinutesPerDay, project.Get<int>(Prj.MinutesPerDay) + "");
            group.AddItem(strings.MsProjMinutesPerWeek, project.Get<int>(Prj.MinutesPerWeek) + "");
            group.AddItem(strings.MsProjMoveCompleteTaskEndsBack, GetNullableBoolString(project.Get<NullableBool>(Prj.MoveCompletedEndsBack)));
            group.AddItem(strings.MsProjMoveCompletedTaskEndsForward, GetNullableBoolString(project.Get<NullableBool>(Prj.MoveCompletedEndsForward)));
            group.AddItem(strings.MsProjMoveRemainingTaskStartsBack, GetNullableBoolString(project.Get<NullableBool>(Prj.MoveRemainingStartsBack)));
            group.AddItem(strings.MsProjMoveRemainingTaskStartsForward, GetNullableBoolString(project.Get<NullableBool>(Prj.MoveRemainingStartsForward)));
            group.AddItem(strings.MsProjMultipleCriticalPaths, GetNullableBoolString(project.Get<NullableBool>(Prj.MultipleCriticalPaths)));
            group.AddItem(strings.MsProjNewTasksAreManual, GetNullableBoolString(project.Get<NullableBool>(Prj.NewTasksAreManual)));
            group.AddItem(strings.MsProjNewTasksAreEffort, GetNullableBoolString(project.Get<NullableBool>(Prj.NewTasksEffortDriven)));
            group.AddItem(strings.MsProjNewTasksHaveEstDur, GetNullableBoolString(project.Get<NullableBool>(Prj.NewTasksEstimated)));
            group.AddItem(strings.MsProjNewTaskStartDate, project.Get<TaskStartDateType>(Prj.NewTaskStartDate).ToString());
            group.AddItem(strings.MsProjExternallyEdited, GetNullableBoolString(project.Get<NullableBool>(Prj.ProjectExternallyEdited)));
            group.AddItem(strings.MsProjRemoveFileProps, GetNullableBoolString(project.Get<NullableBool>(Prj.RemoveFileProperties)));
            group.AddItem(strings.MsProjCalcSchedFromStart, GetNullableBoolString(project.Get<NullableBool>(Prj.ScheduleFromStart)));
            group.AddItem(strings.MsProjShowSummaryTask, GetNullableBoolString(project.Get<bool>(Prj.ShowProjectSummaryTask)));
            group.AddItem(strings.MsProjInProTasksCanSplit, GetNullableBoolString(project.Get<NullableBool>(Prj.SplitsInProgressTasks)));
            group.AddItem(strings.MsProjSpreadCostToStatus, GetNullableBoolString(project.Get<NullableBool>(Prj.SpreadActualCost)));
            group.AddItem(strings.MsProjSpreadPercentToStatus, GetNullableBoolString(project.Get<NullableBool>(Prj.SpreadPercentComplete)));
            group.AddItem(strings.MsProjStatusDate, GetDateString(project.Get<DateTime>(Prj.StatusDate)));
            group.AddItem(strings.MsProjUpdateResAlongTasks, GetNullableBoolString(project.Get<NullableBool>(Prj.TaskUpdatesResource)));
            group.AddItem(strings.MsProjTimescaleFinish, GetDateString(project.Get<DateTime>(Prj.TimescaleFinish)));
            group.AddItem(strings.MsProjTimescaleStart, GetDateString(project.Get<DateTime>(Prj.TimescaleStart)));
            group.AddItem(strings.MsProjProjectId, project.Get<string>(Prj.Uid));
            group.AddItem(strings.MsProjUpdateTasksWithLinks, GetNullableBoolString(project.Get<NullableBool>(Prj.UpdateManuallyScheduledTasksWhenEditingLinks)));
            group.AddItem(strings.MsProjWeekStartDay, project.Get<Aspose.Tasks.DayType>(Prj.WeekStartDay).ToString());
            group.AddItem(strings.MsProjWeekFormat, project.Get<TimeUnitType>(Prj.WorkFormat).ToString());

            // The group is returned in insertion order. OnFileInfoLoaded attaches it to the file
            // info.
            return group;
        }

        /// <summary>
        /// Stays false until OpenFile succeeds, so a form whose file failed to open never reports
        /// that the rating flow is allowed.
        /// </summary>
        private bool allowMssRatingOnClose = false;
        public bool AllowRatingFlowOnClose()
        {
            return allowMssRatingOnClose;
        }
    }
}
