/*
 * Plays one audio or video file through a native player module loaded with the Hydra module
 * manager, rendering video into a picture box and showing a bottom bar with progress, duration,
 * volume and mute. The calls run in order: the constructor builds the file-info layout, OpenFile
 * records the path and starts loading file info, Load creates the plugin and calls PlayFile, and
 * the plugin then reports back through the public On... methods. Shown allows closing and passes
 * on any open failure, and TearDown stops playback, saves volume and mute, and unloads the module.
 * Every control path reaches the plugin through getPlugin, so each of them does nothing once the
 * plugin has been released.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RemObjects.Hydra;
using RemObjects.Hydra.CrossPlatform;
using garnotro.Controls;
using garnotro.Data;
using garnotro.Hydra;
using garnotro.Helper;
using garnotro.Util;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraLayout;
using garnotro.Resources;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Svg;

namespace garnotro.Forms
{
    /// <summary>
    /// The form acts as host for the plugin after Load calls SetHost(this). From then on the plugin
    /// reports open failure, duration, position and end of playback through OnOpenFailed,
    /// OnFileOpened, OnPosition and OnPlayEnd. OnPosition and OnPlayEnd use Invoke for their UI
    /// work, so they may be called off the UI thread.
    /// </summary>
    public class AVForm2 : RibbonForm, IFileTypeOpener, IAvmodPlayerHost, IHYCrossPlatformInterface, IFileInfoLoaderCallbacks
    {
        /// <summary>
        /// Load passes this path to PlayFile, so OpenFile must set it before the form loads.
        /// Otherwise the plugin receives null.
        /// </summary>
        private string currentFilePath;
        private FileType currentFileType;
        /// <summary>
        /// Created together with layoutControl by FileInfoHelper in the constructor. It receives
        /// the results of the asynchronous file-info load in OnFileInfoLoaded.
        /// </summary>
        private FileInfoControl fileInfoControl;
        private LayoutControl layoutControl;
        /// <summary>
        /// Created in Load and emptied module by module in unloadAllHydraStuff.
        /// </summary>
        private ModuleManager moduleManager1;
        /// <summary>
        /// This is the raw instance created in Load. Code reads it only through getPlugin, which
        /// also checks its interfaces. unloadAllHydraStuff sets it to null after the COM release,
        /// so every later getPlugin call returns null.
        /// </summary>
        private IHYCrossPlatformPlugin fCurrentPlugin;
        private WeakReference<IFileOpenedCallbacks> fileOpenCallbacksWeakReference;
        /// <summary>
        /// Starts false and becomes true in Shown. CloseFile reports this value to whoever asks to
        /// close the form.
        /// </summary>
        public bool canSafelyCloseForm;
        /// <summary>
        /// Length reported by OnFileOpened, in the plugin's units (1,000,000 per second, or bytes
        /// for some files). OnPosition divides by it. timer1_Tick, skip and the track bar handlers
        /// read a fresh value from the plugin into a local variable with the same name.
        /// </summary>
        private long duration;
        /// <summary>
        /// True from MouseDown to MouseUp on the progress bar. While it is set, OnPosition leaves
        /// the thumb and label alone, so plugin callbacks do not pull the thumb away from the
        /// cursor.
        /// </summary>
        private bool trackBarIsDown = false;
        /// <summary>
        /// Decides on MouseUp whether scrubbing ends by resuming playback or by one more seek.
        /// </summary>
        private bool wasPlayingWhenSeekStarted = true;
        /// <summary>
        /// The checkbox state at drag start. It is needed because MouseDown mutes the plugin
        /// without changing the checkbox.
        /// </summary>
        private bool wasMutedWhenSeekStarted = false;
        /// <summary>
        /// True while the volume bar is pressed. Only then does MouseMove move the thumb to the
        /// cursor.
        /// </summary>
        private bool volumeBarIsDown = false;
        /// <summary>
        /// Returned by AllowRatingFlowOnClose. It is cleared on a cancelled or failed conversion
        /// and on an open failure reported in Shown.
        /// </summary>
        private bool allowMssRatingOnClose = true;
        /// <summary>
        /// Set by OnOpenFailed, which can run during Load before the form is shown. Shown reads it
        /// and reports the failure.
        /// </summary>
        private bool loadError = false;

        /// <summary>
        /// Owns timer1, controlsHideTimer and svgImageCollection1, which Dispose releases through
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup viewPageGroup;
        /// <summary>
        /// The plugin is hosted here, while video frames are drawn into pictureBox1.
        /// </summary>
        private RemObjects.Hydra.HostPanel hostPanel1;
        /// <summary>
        /// Fills the video area. Its window handle is the render target given to PlayFile, and its
        /// MouseMove brings the control bar back.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// The 60-pixel control bar docked at the bottom. controlsHideTimer hides it, and pointer
        /// movement, Space and skip show it again.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// Range 0 to 100000. Positions are scaled onto this range rather than used directly.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl progressTrackBar;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.Utils.SvgImageCollection svgImageCollection1;
        private DevExpress.XtraEditors.LabelControl durationLabel;
        private DevExpress.XtraEditors.LabelControl progressLabel;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        /// <summary>
        /// Range 0 to 128 with a designer default of 100. Load overwrites the value from the saved
        /// settings.
        /// </summary>
        private DevExpress.XtraEditors.TrackBarControl volumeTrackBarControl;
        private DevExpress.XtraEditors.CheckEdit muteCheckBox;
        /// <summary>
        /// Position and play-state poll, every 50 ms. It runs only between OnFileOpened or a resume
        /// and the next pause or TearDown.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private DevExpress.XtraBars.BarButtonItem convertButton;
        private DevExpress.XtraBars.BarButtonItem fullScreenRibbonButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup convertPageGroup;
        private DevExpress.XtraEditors.PanelControl containerPanel;
        /// <summary>
        /// Counts down 3000 ms to hide the control bar. Its Tick handler stops it, so it fires at
        /// most once per start.
        /// </summary>
        private System.Windows.Forms.Timer controlsHideTimer;
        /// <summary>
        /// The play and pause buttons sit at the same spot, and code keeps exactly one of them
        /// visible to match the play state.
        /// </summary>
        private garnotro.Controls.BorderlessButton playButton;
        private garnotro.Controls.BorderlessButton pauseButton;
        private garnotro.Controls.BorderlessButton fullScreenButton;
        /// <summary>
        /// This item and the two skip items sit in a hidden ribbon group, so they work only through
        /// their Space, Right and Left shortcuts.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem spaceBarButton;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem skipForwardButton;
        private DevExpress.XtraBars.BarButtonItem skipBackwardButton;

        /// <summary>
        /// The integer values must match the play states returned by the plugin's GetPlayState,
        /// starting with Play = 0.
        /// </summary>
        enum PlayState
        {    
           /// <summary>
           /// The members after Play take their values implicitly: Pause 1, Resume 2, Step 3, Stop
           /// 4, End 5. Inserting or reordering a member therefore shifts every later value and
           /// breaks the comparisons with GetPlayState.
           /// </summary>
           Play = 0,
           Pause,
           Resume,
           Step,
           Stop,
           End       
        };

        /// <summary>
        /// InitializeComponent must run first because CreateLayoutControl receives the
        /// containerPanel it creates. The localized texts then replace the English captions set by
        /// the designer.
        /// </summary>
        public AVForm2()
        {
            InitializeComponent();

            // The helper wraps containerPanel in a layout that also holds the file-info panel. It
            // returns both, and ToggleFileInfoView and gotoFullScreen use them later.
            Tuple<LayoutControl, FileInfoControl> createResult = FileInfoHelper.CreateLayoutControl(this, containerPanel, false);           
            layoutControl = createResult.Item1;
            fileInfoControl = createResult.Item2;

            ribbonPage1.Text = Resources.strings.RibbonPageHome;
            muteCheckBox.Text = Resources.strings.AVMute;
            fullScreenRibbonButton.Caption = Resources.strings.AVFullScreen;
        }

        /// <summary>
        /// The reference is weak so that this form does not keep the callback target alive.
        /// </summary>
        public void SetFileOpenCallbacks(IFileOpenedCallbacks fileOpenedCallbacks)
        {
            fileOpenCallbacksWeakReference = new WeakReference<IFileOpenedCallbacks>(fileOpenedCallbacks);
        }

        /// <summary>
        /// Passes the path, the type and the error flag to the registered callbacks. If none were
        /// set, or the target has already been collected, nothing happens. In this form the only
        /// caller is Shown, with error true.
        /// </summary>
        private void doFileOpenedCallbacks(bool error)
        {
            IFileOpenedCallbacks fileOpenedCallbacks;
            if (fileOpenCallbacksWeakReference != null &&
                fileOpenCallbacksWeakReference.TryGetTarget(out fileOpenedCallbacks))
            {
                fileOpenedCallbacks.FileOpenedCallback(this, currentFilePath, currentFileType, error);
            }
        }

        /// <summary>
        /// Returns false until Shown has run, so the form cannot be closed while the plugin is
        /// still starting.
        /// </summary>
        public bool CloseFile()
        {
            if (!canSafelyCloseForm)
            {
                return false;
            }

            return true;
        }

        public string GetCurrentFileName()
        {
            // Derived from currentFilePath each time, so it is null-dependent in the same way
            // before OpenFile runs.
            return FileUtils.GetFileName(currentFilePath);
        }

        public string GetCurrentFilePath()
        {
            return currentFilePath;
        }

        public FileInfo GetFileInfo()
        {
            return fileInfoControl.GetCurrentFileInfo();
        }

        /// <summary>
        /// Returns false unconditionally, since nothing in this form writes to the file.
        /// </summary>
        public bool IsModified()
        {
            return false;
        }

        /// <summary>
        /// Only records the file and prepares the UI. It returns True without opening anything,
        /// because playback starts later in Load and errors arrive through OnOpenFailed.
        /// </summary>
        public FileOpenResult OpenFile(string filePath, FileType fileType)
        {
            this.currentFilePath = filePath;
            this.currentFileType = fileType;

            this.Text = GetCurrentFileName();

            // Audio files get the audio caption, and every other category, video included, gets
            // the video caption.
            if (currentFileType.Category.Equals(FileTypeCategory.Audio))
            {
                convertButton.Caption = strings.AVConvertAudio;
            }
            else
            {
                convertButton.Caption = strings.AVConvertVideo;
            }
            // Convert is disabled for image types handled by FFmpeg.
            if (FileType.IsFFmpegImageFileType(fileType))
            {
                // Nothing in this form sets Enabled back to true.
                convertButton.Enabled = false;
            }
            updateFileInfo();

            return FileOpenResult.True;
        }

        private void updateFileInfo()
        {
            // The form passes itself as the callback target, and the result arrives in
            // OnFileInfoLoaded.
            FileInfoLoader fileInfoLoader = new FileInfoLoader(this);
            fileInfoLoader.Execute(currentFilePath, currentFileType, true, true, false);
        }

        /// <summary>
        /// Returns the plugin only if it is both a visual plugin and an IAvmodPlayer. Otherwise it
        /// returns null, and every caller checks for that.
        /// </summary>
        private IAvmodPlayer getPlugin()
        {
                // A plugin that implements only one of the two interfaces counts as absent, so
                // callers treat it exactly like null.
                if (fCurrentPlugin != null && fCurrentPlugin is IHYCrossPlatformVisualPlugin && fCurrentPlugin is IAvmodPlayer)
                {
                    return fCurrentPlugin as IAvmodPlayer;
                }
                return null;
        }

        /// <summary>
        /// Stops polling, detaches and stops the plugin, saves the volume and mute settings, then
        /// unloads the native module. The host is cleared before Stop so that later plugin
        /// callbacks no longer reach this form.
        /// </summary>
        public void TearDown()
        {
            // Polling stops before the plugin is touched, so no tick queries a plugin that is
            // stopping or being released.
            timer1.Stop();
            bool fatalError = false;
            try
            {
                var plugin = getPlugin();
                if (plugin != null) {
                    plugin.SetHost(null);
                    plugin.Stop();
                }
            } catch (Exception) {
                // Any exception from SetHost or Stop only sets this flag. The shutdown continues
                // with the UI and the settings.
                fatalError = true;
            }
            // Disabling the hidden ribbon items stops the Space, Right and Left shortcuts from
            // reaching the play and skip handlers.
            spaceBarButton.Enabled = false;
            skipForwardButton.Enabled = false;
            skipBackwardButton.Enabled = false;
            // The settings are saved even when the plugin threw, so the user's volume and mute
            // survive a failed shutdown.
            Globals.LocalSettings.AVIsMuted = muteCheckBox.Checked;
            Globals.LocalSettings.AVVolume = volumeTrackBarControl.Value;
            SettingsHelper.SaveLocalSettings(Globals.LocalSettings);
            // After an exception from the plugin, the module is left loaded instead of being
            // released.
            if (!fatalError) 
            {
                unloadAllHydraStuff();
            }
        }

        public void ToggleFileInfoView()
        {
            // The helper shows or hides the file-info panel inside the layout built in the
            // constructor.
            garnotro.Helper.FileInfoHelper.ToggleFileInfoView(layoutControl);
        }

        /// <summary>
        /// Loading may finish after the form has closed, so a disposed form ignores the result.
        /// </summary>
        public void OnFileInfoLoaded(FileInfo fileInfo)
        {
            if (this.IsDisposed)
            {
                return;
            }

            if (fileInfoControl != null)
            {
                // The ExifTool section is retitled with the localized label before the control
                // redraws it.
                if (fileInfo.ExifToolFileInfo != null)
                {
                    fileInfo.ExifToolFileInfo.Title = Resources.strings.AVMediaInformation;
                }
            
                fileInfoControl.RefreshFileInfo(fileInfo);
            }
        }

        /// <summary>
        /// Loads the native player module from lib next to the executable and hosts its visual
        /// plugin. The host must be set before LoadAvLibs so callbacks have a target.
        /// </summary>
        private void AVForm2_Load(object sender, EventArgs e)
        {
            // The DLL path is built from the running executable's folder, so the lib folder must
            // sit beside the executable.
            moduleManager1 = new ModuleManager();
            moduleManager1.LoadUnmanagedModule(FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + @"lib\avmodp.dll");
            // If the created instance is not a visual plugin, nothing is hosted, nothing is
            // played, and the controls stay inert.
            fCurrentPlugin = moduleManager1.CreateInstance("AvmodpVisualPlugin");
            if (fCurrentPlugin is IHYCrossPlatformVisualPlugin)
            {
                hostPanel1.HostPlugin(fCurrentPlugin as IBasePlugin);
                var plugin = getPlugin();
                plugin.SetHost(this);
                // If the codec libraries fail to load, the form stays open without playback and
                // the saved settings are not applied.
                if (!plugin.LoadAvLibs(FileUtils.GetCurrentProcessDirectoryWithTrailingBackslash() + @"lib\av"))
                {
                    return;
                }
                // Mute is applied before volume, and the controls are set to match. Setting the
                // controls raises their change handlers, which push the same values to the plugin
                // again.
                plugin.SetMute(Globals.LocalSettings.AVIsMuted);
                muteCheckBox.Checked = Globals.LocalSettings.AVIsMuted;
                plugin.SetVolume(Globals.LocalSettings.AVVolume);
                volumeTrackBarControl.Value = Globals.LocalSettings.AVVolume;

                // Video is rendered into pictureBox1 through its window handle.
                plugin.PlayFile(currentFilePath, pictureBox1.Handle, false);
            }
        }

        public void OnOpenFailed(string error)
        {
            // The error text is not kept. Only the flag survives, and Shown acts on it.
            loadError = true;
        }

        /// <summary>
        /// Runs once the plugin has opened the file. It starts polling and begins the countdown
        /// that hides the controls.
        /// </summary>
        public void OnFileOpened(long duration)
        {
            // Stored for OnPosition, which ignores positions while this is 0 or less.
            this.duration = duration;

            // Byte counts print wider than h:m:s, so the controls to the right of the duration
            // label are shifted by 4 DPI-scaled pixels.
            if (getIsBytes())
            {
                // For example, at 150% scaling this gives 6 pixels. The four controls move by the
                // same amount, so their spacing stays the same.
                int widthToIncrease = DpiUtils.GetScaledDpiValue(4);
                durationLabel.Left += widthToIncrease;
                pictureEdit1.Left += widthToIncrease;
                volumeTrackBarControl.Left += widthToIncrease;
                muteCheckBox.Left += widthToIncrease;
            }
            
            // The total length is formatted the same way as positions, as h:m:s or as a grouped
            // byte count.
            durationLabel.Text = getFormattedTime(duration);
            // Calling Stop and then Start restarts the 3 s countdown from full, rather than
            // leaving a partly elapsed one.
            timer1.Start();
            controlsHideTimer.Stop();
            controlsHideTimer.Start();
        }

        private bool getIsBytes()
        {
            // Stays false when there is no plugin, so formatting falls back to h:m:s.
            bool isBytes = false;
            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                isBytes = fPlugin.IsBytesDuration();
            }

            return isBytes;
        }

        private string getFormattedTime(long aptsTime)
        {

            // Some files report their length in bytes rather than time. Those values are shown as
            // plain grouped numbers, such as 1,234,567, instead of h:m:s.
            if (getIsBytes())
            {
                // The n0 format uses the current culture's group separator and shows no decimals.
                return String.Format("{0:n0}", aptsTime);
            }

            // Durations and positions count 1,000,000 units per second, the same scale as
            // AVMOD_ONE_SECOND in skip. For example, 3,725,000,000 gives 3725 s, which shows as
            // 01:02:05.
            var seconds = (double)aptsTime / 1000000;
            // Each part is floored, so fractions are dropped rather than rounded. For example,
            // 59,900,000 units is 59.9 s and shows as 00:00:59.
            var hours = (int)Math.Floor(seconds / (60 * 60));
            var minutes = (int)Math.Floor((seconds - hours * 60 * 60) / 60);
            var finalSeconds = (int)Math.Floor(seconds - hours * 60 * 60 - minutes * 60);

            // Hours are not wrapped at 24 or at 100, so a 100-hour value prints as 100:00:00.
            var hourString = ""+hours;
            // Each part is padded to two digits. Hours of 100 or more simply print with three
            // digits.
            if (hours <= 9)
            {
                hourString = "0" + hourString;
            }

            var minuteString = "" + minutes;
            if (minutes <= 9)
            {
                minuteString = "0" + minuteString;
            }

            var secondString = "" + finalSeconds;
            if (finalSeconds <= 9)
            {
                secondString = "0" + secondString;
            }

            return String.Format("{0}:{1}:{2}", hourString, minuteString, secondString);
        }

        public void OnPosition(long position)
        {
            // The check on duration also prevents a division by zero before OnFileOpened has
            // stored the length.
            if (duration > 0 && !this.trackBarIsDown)
            {
                position = Math.Max(0, position);   // bad files can cause negative positions
                // Maps the position onto the bar's range. With Minimum 0 and Maximum 100000, a
                // position of 30 s in a 120 s file gives 25000. Both updates go through Invoke so
                // they run on the control's UI thread.
                progressTrackBar.Invoke(new Action(() => progressTrackBar.Value = (int)Math.Round(((1.0 * position) / (1.0 * duration)) * (progressTrackBar.Properties.Maximum - progressTrackBar.Properties.Minimum))));
                progressLabel.Invoke(new Action(() => progressLabel.Text = getFormattedTime(position)));
            }
        }

        /// <summary>
        /// Invoked onto the UI thread. At the end of playback the file is rewound and left paused.
        /// </summary>
        public void OnPlayEnd() 
        {
            // Invoke blocks the calling thread until the pause and rewind have finished on the UI
            // thread.
            Invoke(new MethodInvoker(() =>
            {
                pause(true);
            }));
        }

        /// <summary>
        /// The play, pause and full-screen buttons all use the same feedback: Gray on hover,
        /// DarkGray while pressed, Transparent on leave, and Gray again on release.
        /// </summary>
        private void playButton_MouseEnter(object sender, EventArgs e)
        {
            playButton.Appearance.BackColor = System.Drawing.Color.Gray;
        }

        private void playButton_MouseLeave(object sender, EventArgs e)
        {
            playButton.Appearance.BackColor = System.Drawing.Color.Transparent;
        }

        private void playButton_MouseDown(object sender, MouseEventArgs e)
        {
            playButton.Appearance.BackColor = System.Drawing.Color.DarkGray;
        }

        private void playButton_MouseUp(object sender, MouseEventArgs e)
        {
            playButton.Appearance.BackColor = System.Drawing.Color.Gray;
            // The action runs on MouseUp rather than Click, so it runs on any button release over
            // the control.
            play();
        }

        /// <summary>
        /// Runs every 50 ms. It polls the position and play state and shows either the play button
        /// or the pause button to match.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // This repeats the work of OnPosition on the UI thread, using the plugin's current
            // duration rather than the stored field.
            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                var duration = fPlugin.GetDuration();
                if (duration > 0)
                {
                    var position = fPlugin.GetPosition();
                    // For example, a position of 90,000,000 in a 120,000,000 duration gives 0.75 ×
                    // 100000 = 75000.
                    progressTrackBar.Value = (int)Math.Round(((1.0 * position) / (1.0 * duration)) * (progressTrackBar.Properties.Maximum - progressTrackBar.Properties.Minimum));
                    progressLabel.Text = getFormattedTime(position);
                }
                // The play state is read twice here, so a state change between the two reads can
                // route the buttons to either branch.
                if (fPlugin.GetPlayState() == (int) PlayState.Play ||
                    fPlugin.GetPlayState() == (int) PlayState.Resume)
                {
                    pauseButton.Visible = true;
                    playButton.Visible = false;
                }
                else
                {
                    pauseButton.Visible = false;
                    playButton.Visible = true;
                }
            }

        }

        /// <summary>
        /// Escape leaves full screen only while this child is in full screen. Otherwise the key is
        /// handled normally.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Requires MdiParent to be a MainForm. Returning true consumes Escape so it goes no
            // further.
            if (keyData == Keys.Escape && ((MainForm)this.MdiParent).IsMdiChildFullScreen())
            {
                ((MainForm)this.MdiParent).ToggleFullScreen();
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void fullScreenButton_MouseUp(object sender, MouseEventArgs e)
        {
            fullScreenButton.Appearance.BackColor = System.Drawing.Color.Gray;
            gotoFullScreen();
        }

        /// <summary>
        /// File info is hidden before the window enters full screen, and it is not restored on
        /// exit. The MdiParent must be a MainForm.
        /// </summary>
        private void gotoFullScreen()
        {
            // The file-info panel is hidden only when entering full screen. On exit the toggle
            // runs alone and does not bring the panel back.
            if (!((MainForm)this.MdiParent).IsMdiChildFullScreen() &&
                garnotro.Helper.FileInfoHelper.IsFileInfoViewVisible(layoutControl))
            {
                garnotro.Helper.FileInfoHelper.ToggleFileInfoView(layoutControl);
            }
            ((MainForm)this.MdiParent).ToggleFullScreen();
        }

        private void fullScreenButton_MouseDown(object sender, MouseEventArgs e)
        {
            fullScreenButton.Appearance.BackColor = System.Drawing.Color.DarkGray;
        }

        private void fullScreenButton_MouseEnter(object sender, EventArgs e)
        {
            fullScreenButton.Appearance.BackColor = System.Drawing.Color.Gray;
        }

        private void fullScreenButton_MouseLeave(object sender, EventArgs e)
        {
            fullScreenButton.Appearance.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// Opens the conversion flow through ShowConvertDialog.
        /// </summary>
        private void convertButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ShowConvertDialog();
        }

        /// <summary>
        /// Polling stops while paused. With gotoBeginning the file is rewound and the bar is reset,
        /// which is how the end of playback is handled.
        /// </summary>
        private void pause(bool gotoBeginning)
        {
            // Without a plugin nothing happens at all, and the buttons and polling stay as they
            // were.
            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                // Polling stays off until play() resumes from the Pause state.
                timer1.Stop();
                fPlugin.Pause();
                pauseButton.Visible = false;
                playButton.Visible = true;
                if (gotoBeginning)
                {
                    fPlugin.Seek(0);
                    // The thumb goes back to the start, while progressLabel keeps its last text
                    // until the next update.
                    progressTrackBar.Value = progressTrackBar.Properties.Minimum;
                }
            }
        }

        /// <summary>
        /// From Pause it resumes and restarts polling. From End it only rewinds to 0 and stays
        /// paused. Any other state is left unchanged.
        /// </summary>
        private void play()
        {
            // Every other state, Play, Resume, Step or Stop, falls through both branches and does
            // nothing.
            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                if (fPlugin.GetPlayState() == (int)PlayState.Pause)
                {
                    fPlugin.Resume();
                    timer1.Start();
                }
                else if (fPlugin.GetPlayState() == (int)PlayState.End)
                {
                    timer1.Stop();
                    fPlugin.Pause();
                    fPlugin.Seek(0);
                }

            }
        }

        /// <summary>
        /// Exceptions from the plugin are swallowed, so callers can ask for a pause at any time.
        /// </summary>
        public void PausePlaybackIfPlaying()
        {
            // This is public, so other code can call it, and ShowConvertDialog calls it before
            // opening its dialogs. The pause keeps the current position.
            try
            {
                var fPlugin = getPlugin();
                if (fPlugin != null)
                {
                    int playState = fPlugin.GetPlayState();
                    if (playState == (int)PlayState.Play || playState == (int)PlayState.Resume)
                    {
                        pause(false);
                    }
                }
            }
            catch (Exception) { }
            
        }

        /// <summary>
        /// Playback is paused before the dialogs open. A cancelled or failed conversion shows a
        /// message and turns off the rating flow on close. The output name gets a "-" number suffix
        /// if a file with that name already exists.
        /// </summary>
        private void ShowConvertDialog()
        {
            PausePlaybackIfPlaying();

            // The options form is told whether the source is audio, and with the options form both
            // forms are disposed here after use.
            AVConvertOptionsForm avConvertOptionsForm = new AVConvertOptionsForm(currentFileType.Category.Equals(FileTypeCategory.Audio));
            if (avConvertOptionsForm.ShowDialog(this) == DialogResult.OK)
            {
                AVConvertOption avConvertOption = avConvertOptionsForm.GetSelectedOption();
                string fileNameWithoutExtension = FileUtils.GetFileNameWithoutExtension(currentFilePath);
                // For example, clip.mov with an mp4 target gives clip.mp4 in the chosen output
                // directory. The duplicate check then turns it into a numbered "-" variant if that
                // file already exists.
                string outputFileName = $"{fileNameWithoutExtension}.{avConvertOption.TargetFileType.Extension}";
                string initialFileNameToWriteTo = FileUtils.ResolveDuplicateNumberedFileName($"{avConvertOptionsForm.GetOutputDirectory()}\\{outputFileName}", "-");
                // The job carries the chosen option, the source path and the resolved target path,
                // and the convert form runs it.
                AVConvertForm avConvertForm = new AVConvertForm(new AVConvertJob(avConvertOption, currentFilePath, initialFileNameToWriteTo));
                
                // Cancel is checked first, so the error check runs only when the dialog was not
                // cancelled. A successful conversion shows no message.
                if (avConvertForm.ShowDialog(this) == DialogResult.Cancel)
                {
                    allowMssRatingOnClose = false;
                    XtraMessageBox.Show(Resources.strings.AVCancelMsg, Resources.strings.AVCancelTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else if (avConvertForm.WasConversionError())
                {
                    allowMssRatingOnClose = false;
                    XtraMessageBox.Show($"{Resources.strings.AVErrorConversion} {avConvertForm.GetLastError()}", Resources.strings.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                avConvertForm.Dispose();
            }
            avConvertOptionsForm.Dispose();
        }

        private void fullScreenRibbonButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            gotoFullScreen();
        }

        /// <summary>
        /// While scrubbing, playback is paused and muted. The mute setting in effect before the
        /// drag is remembered so it can be restored on release.
        /// </summary>
        private void progressTrackBar_MouseDown(object sender, MouseEventArgs e)
        {
            // The flag is set first, so OnPosition stops moving the thumb even if the plugin is
            // missing.
            trackBarIsDown = true;
            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                var playState = fPlugin.GetPlayState();
                if (playState == (int)PlayState.Play || playState == (int)PlayState.Resume)
                {
                    // Only a playing file is paused here. The mute is sent to the plugin alone, so
                    // muteCheckBox still shows the user's own setting.
                    wasPlayingWhenSeekStarted = true;
                    wasMutedWhenSeekStarted = muteCheckBox.Checked;
                    pause(false);
                    fPlugin.SetMute(true);
                }
                else
                {
                    wasPlayingWhenSeekStarted = false;
                }
            }
        }

        private void progressTrackBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (trackBarIsDown)
            {
                // The same handler could serve any TrackBarControl, because it works on the sender
                // rather than on progressTrackBar.
                var trackBarControl = sender as TrackBarControl;
                var viewInfo = trackBarControl.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.TrackBarViewInfo;
                // Moves the thumb directly to the cursor point instead of relying on the track
                // bar's own stepping.
                trackBarControl.EditValue = viewInfo.ValueFromPoint(e.Location);
                var fPlugin = getPlugin();
                if (fPlugin != null)
                {
                    // The duration is read fresh from the plugin each time rather than taken from
                    // the stored field.
                    var duration = fPlugin.GetDuration();
                    // The multiplication happens before the division so the long arithmetic keeps
                    // precision. With a duration of 120,000,000 and a bar value of 50000, this
                    // seeks to 60,000,000, which is 60 s.
                    fPlugin.Seek(duration * trackBarControl.Value / (trackBarControl.Properties.Maximum - trackBarControl.Properties.Minimum));
                    // The label is read back from the plugin, so it shows where the seek actually
                    // landed.
                    progressLabel.Text = getFormattedTime(fPlugin.GetPosition());
                }
            }
        }

        /// <summary>
        /// If the file was playing, mute is restored and play() resumes from the Pause state set on
        /// mouse down. Otherwise the final bar position is seeked once more.
        /// </summary>
        private void progressTrackBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Cleared first, so OnPosition can move the thumb again as soon as playback resumes.
            trackBarIsDown = false;
            if (wasPlayingWhenSeekStarted)
            {
                var fPlugin = getPlugin();
                if (fPlugin != null)
                {
                    // This restores the mute state recorded on mouse down. play() then sees Pause,
                    // resumes playback and restarts polling.
                    fPlugin.SetMute(wasMutedWhenSeekStarted);
                    play();
                }
            }
            else
            {
                // The file was not playing, so it stays paused. The seek uses the same scaling as
                // MouseMove, applied to the bar's final value.
                var fPlugin = getPlugin();
                if (fPlugin != null)
                {
                    var duration = fPlugin.GetDuration();
                    fPlugin.Seek(duration * progressTrackBar.Value / (progressTrackBar.Properties.Maximum - progressTrackBar.Properties.Minimum));
                }
            }
        }

        /// <summary>
        /// Works like progress scrubbing. Setting EditValue raises EditValueChanged, which sends
        /// the new volume to the plugin.
        /// </summary>
        private void volumeTrackBarControl_MouseMove(object sender, MouseEventArgs e)
        {
            if (volumeBarIsDown)
            {
                var trackBarControl = sender as TrackBarControl;
                var viewInfo = trackBarControl.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.TrackBarViewInfo;
                trackBarControl.EditValue = viewInfo.ValueFromPoint(e.Location);
            }
        }

        private void volumeTrackBarControl_MouseUp(object sender, MouseEventArgs e)
        {
            volumeBarIsDown = false;
        }

        /// <summary>
        /// Only the pressed state is tracked here, with no pause or mute as on the progress bar.
        /// </summary>
        private void volumeTrackBarControl_MouseDown(object sender, MouseEventArgs e)
        {
            volumeBarIsDown = true;
        }

        private void pauseButton_MouseDown(object sender, MouseEventArgs e)
        {
            pauseButton.Appearance.BackColor = System.Drawing.Color.DarkGray;
        }

        private void pauseButton_MouseEnter(object sender, EventArgs e)
        {
            pauseButton.Appearance.BackColor = System.Drawing.Color.Gray;
        }

        private void pauseButton_MouseLeave(object sender, EventArgs e)
        {
            pauseButton.Appearance.BackColor = System.Drawing.Color.Transparent;
        }

        private void pauseButton_MouseUp(object sender, MouseEventArgs e)
        {
            pauseButton.Appearance.BackColor = System.Drawing.Color.Gray;
            // The pause keeps the current position, since gotoBeginning is false.
            pause(false);
        }

        /// <summary>
        /// Both start at -1, which cannot match a real point, so the first move event always shows
        /// the controls.
        /// </summary>
        private int lastMouseMoveX = -1;
        private int lastMouseMoveY = -1;
        /// <summary>
        /// Only a real change of coordinates shows the controls and restarts the 3 s hide timer.
        /// Repeated events at the same point do not keep the panel alive.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            if (lastMouseMoveX != e.X || lastMouseMoveY != e.Y)
            {
                lastMouseMoveX = e.X;
                lastMouseMoveY = e.Y;

                // Any real movement restarts the full 3 s countdown before the bar is hidden.
                controlsHideTimer.Stop();
                controlsHideTimer.Start();
                panelControl1.Visible = true;
            }
        }

        /// <summary>
        /// Stopping the timer keeps the controls visible while the pointer is over them.
        /// </summary>
        private void panelControl1_MouseEnter(object sender, EventArgs e)
        {
            // The countdown is not restarted on leave. The next real move over pictureBox1 starts
            // it again.
            controlsHideTimer.Stop();
        }

        private void controlsHideTimer_Tick(object sender, EventArgs e)
        {
            // The timer stops itself, so the bar is hidden once and not toggled repeatedly.
            controlsHideTimer.Stop();
            panelControl1.Visible = false;
        }

        /// <summary>
        /// This also fires when Load sets the saved volume, which sends the same value to the
        /// plugin a second time.
        /// </summary>
        private void volumeTrackBarControl_EditValueChanged(object sender, EventArgs e)
        {
            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                fPlugin.SetVolume(volumeTrackBarControl.Value);
            }
        }

        /// <summary>
        /// This also fires when Load sets the saved mute state, and on every user toggle.
        /// </summary>
        private void muteCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                fPlugin.SetMute(muteCheckBox.Checked);
            }
        }

        /// <summary>
        /// Unhosts the plugin before its COM reference is released, so the host panel no longer
        /// holds a live plugin.
        /// </summary>
        private void unloadAllHydraStuff()
        {
            hostPanel1.UnhostPlugin();
            // FinalReleaseComObject drops every runtime-callable-wrapper reference at once. The
            // field is then cleared so getPlugin stops returning the released object.
            if (fCurrentPlugin != null && Marshal.IsComObject(fCurrentPlugin))
            {
                Marshal.FinalReleaseComObject(fCurrentPlugin);
                fCurrentPlugin = null;
            }

            // Copies the module list first, because UnloadModule changes the collection and it
            // cannot be enumerated while that happens.
            var loadedModules = new LoadedModule[moduleManager1.Modules.Count];
            moduleManager1.Modules.CopyTo(loadedModules, 0);
            // For unmanaged modules, every COM wrapper (controller, module and plugin descriptors)
            // is fully released before the module itself is unloaded.
            foreach (var loadedModule in loadedModules)
            {
                // Modules that are not unmanaged skip the COM releases and are only unloaded.
                if (loadedModule is LoadedUnmanagedModule)
                {
                    var loadedUnmanagedModule = loadedModule as LoadedUnmanagedModule;
                    if (loadedUnmanagedModule.ModuleController != null && Marshal.IsComObject(loadedUnmanagedModule.ModuleController))
                    {
                        Marshal.FinalReleaseComObject(loadedUnmanagedModule.ModuleController);
                    }
                    if (loadedUnmanagedModule.UnmanagedModule != null && Marshal.IsComObject(loadedUnmanagedModule.UnmanagedModule))
                    {
                        Marshal.FinalReleaseComObject(loadedUnmanagedModule.UnmanagedModule);
                    }
                    // The foreach casts each entry to UnmanagedPluginDescriptor at run time.
                    foreach (UnmanagedPluginDescriptor plugin in loadedModule.Plugins)
                    {
                        if (plugin.UnmanagedPluginDescriptor != null && Marshal.IsComObject(plugin.UnmanagedPluginDescriptor))
                        {
                            Marshal.FinalReleaseComObject(plugin.UnmanagedPluginDescriptor);
                        }
                    }
                }
                // Each module is unloaded from the copied array, which is why the live collection
                // may change during this loop.
                moduleManager1.UnloadModule(loadedModule);
            }
        }

        /// <summary>
        /// Closing is allowed only after the form has been shown. An open failure reported during
        /// Load is passed to the callbacks only now, and it also disables the rating flow on close.
        /// </summary>
        private void AVForm2_Shown(object sender, EventArgs e)
        {
            canSafelyCloseForm = true;
            if (loadError) {
                // Shown already runs on the UI thread, so Invoke here runs the block
                // synchronously.
                Invoke(new MethodInvoker(() =>
                {
                    allowMssRatingOnClose = false;
                    doFileOpenedCallbacks(true);
                }));   
            }
        }

        /// <summary>
        /// This is the Space shortcut on a hidden ribbon group. It toggles play and pause and shows
        /// the controls again.
        /// </summary>
        private void spaceBarButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Space also shows the control bar and restarts its 3 s countdown, even when there is
            // no plugin.
            controlsHideTimer.Stop();
            controlsHideTimer.Start();
            panelControl1.Visible = true;

            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                if (fPlugin.GetPlayState() == (int)PlayState.Play ||
                    fPlugin.GetPlayState() == (int)PlayState.Resume)
                {
                    pause(false);
                }
                else
                {
                    play();
                }
            }
        }

        /// <summary>
        /// Skipping shows the bar like Space does. It seeks without changing the play state, so a
        /// paused file stays paused at its new position.
        /// </summary>
        private void skip(bool forward)
        {
            controlsHideTimer.Stop();
            controlsHideTimer.Start();
            panelControl1.Visible = true;

            var fPlugin = getPlugin();
            if (fPlugin != null)
            {
                // These constants use the same units as GetDuration and GetPosition, 1,000,000 per
                // second. The threshold AVMOD_TEN_SECONDS*15 is 150 s.
                const long AVMOD_ONE_SECOND = 1000000;
                const long AVMOD_TEN_SECONDS = 10000000;
                const long AVMOD_FIFTEEN_SECONDS = 15000000;

                var duration = fPlugin.GetDuration();
                long skipAmt;
                // Files shorter than 150 s skip a tenth of their length, with a floor of 5 s. A 60
                // s file skips 6 s; a 30 s file would give 3 s and is raised to 5 s. Longer files
                // always skip 15 s.
                if (duration < AVMOD_TEN_SECONDS*15)
                {
                    // The file is less than 2.5 minutes, so skip a tenth of it, but at least 5 seconds
                    skipAmt = (long) Math.Round((double) duration/10);
                    if (skipAmt < AVMOD_ONE_SECOND*5)
                    {
                        skipAmt = AVMOD_ONE_SECOND * 5;
                    }
                }
                else
                {
                    skipAmt = AVMOD_FIFTEEN_SECONDS;
                }

                // For example, at 10 s into a 60 s file, a backward skip of 6 s gives 4 s.
                // Skipping back from 3 s gives -3 s, and the clamp below raises it to 0.
                var position = fPlugin.GetPosition();
                if (forward)
                {
                    position += skipAmt;
                }
                else
                {
                    position -= skipAmt;
                }

                // Keeps the target within 0..duration, so skipping past either end stops at the
                // start or the end.
                position = Math.Min(duration, Math.Max(0, position));

                // The thumb is not moved here. The next OnPosition or timer tick updates it.
                fPlugin.Seek(position);
                // Reads the position back from the plugin rather than using the requested value,
                // so the label shows where playback actually landed.
                progressLabel.Text = getFormattedTime(fPlugin.GetPosition());
            }
        }

        private void skipForwardButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            skip(true);
        }

        private void skipBackwardButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            skip(false);
        }

        /// <summary>
        /// Lets the caller decide on the rating flow when the form closes. It is false after a
        /// cancelled or failed conversion or an open failure.
        /// </summary>
        public bool AllowRatingFlowOnClose()
        {
            return allowMssRatingOnClose;
        }

        /// <summary>
        /// Releases only the designer container and its timers. The plugin and the native module
        /// are released by TearDown, not here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout. The ribbon has View, Convert and a hidden shortcut group,
        /// with F11 for full screen. The video area fills the form above a 60-pixel bottom control
        /// bar. The progress bar runs 0 to 100000 and the volume bar 0 to 128, starting at 100. The
        /// two timers run at 50 ms and 3000 ms. Every event handler used by the form is wired up
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AVForm2));
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.convertButton = new DevExpress.XtraBars.BarButtonItem();
            this.fullScreenRibbonButton = new DevExpress.XtraBars.BarButtonItem();
            this.spaceBarButton = new DevExpress.XtraBars.BarButtonItem();
            this.skipForwardButton = new DevExpress.XtraBars.BarButtonItem();
            this.skipBackwardButton = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.viewPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.convertPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.hostPanel1 = new RemObjects.Hydra.HostPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.playButton = new garnotro.Controls.BorderlessButton();
            this.pauseButton = new garnotro.Controls.BorderlessButton();
            this.fullScreenButton = new garnotro.Controls.BorderlessButton();
            this.muteCheckBox = new DevExpress.XtraEditors.CheckEdit();
            this.volumeTrackBarControl = new DevExpress.XtraEditors.TrackBarControl();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.durationLabel = new DevExpress.XtraEditors.LabelControl();
            this.progressLabel = new DevExpress.XtraEditors.LabelControl();
            this.progressTrackBar = new DevExpress.XtraEditors.TrackBarControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.svgImageCollection1 = new DevExpress.Utils.SvgImageCollection(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.containerPanel = new DevExpress.XtraEditors.PanelControl();
            this.controlsHideTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.muteCheckBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressTrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressTrackBar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerPanel)).BeginInit();
            this.containerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.ribbon.SearchEditItem,
            this.convertButton,
            this.fullScreenRibbonButton,
            this.spaceBarButton,
            this.skipForwardButton,
            this.skipBackwardButton});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.MaxItemId = 6;
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbon.Size = new System.Drawing.Size(913, 161);
            // 
            // convertButton
            // 
            this.convertButton.Caption = "Convert Video";
            this.convertButton.Id = 1;
            this.convertButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_video_file;
            this.convertButton.Name = "convertButton";
            this.convertButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.convertButton_ItemClick);
            // 
            // fullScreenRibbonButton
            // 
            this.fullScreenRibbonButton.Caption = "Full Screen";
            this.fullScreenRibbonButton.Id = 2;
            this.fullScreenRibbonButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_fit_to_width;
            this.fullScreenRibbonButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F11);
            this.fullScreenRibbonButton.Name = "fullScreenRibbonButton";
            this.fullScreenRibbonButton.ShowItemShortcut = DevExpress.Utils.DefaultBoolean.True;
            this.fullScreenRibbonButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.fullScreenRibbonButton_ItemClick);
            // 
            // spaceBarButton
            // 
            this.spaceBarButton.Caption = "Play/pause";
            this.spaceBarButton.Id = 3;
            this.spaceBarButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Space);
            this.spaceBarButton.Name = "spaceBarButton";
            this.spaceBarButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.spaceBarButton_ItemClick);
            // 
            // skipForwardButton
            // 
            this.skipForwardButton.Caption = "Skip Forward";
            this.skipForwardButton.Id = 4;
            this.skipForwardButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Right);
            this.skipForwardButton.Name = "skipForwardButton";
            this.skipForwardButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.skipForwardButton_ItemClick);
            // 
            // skipBackwardButton
            // 
            this.skipBackwardButton.Caption = "Skip Backward";
            this.skipBackwardButton.Id = 5;
            this.skipBackwardButton.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.Left);
            this.skipBackwardButton.Name = "skipBackwardButton";
            this.skipBackwardButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.skipBackwardButton_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.viewPageGroup,
            this.convertPageGroup,
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Home";
            // 
            // viewPageGroup
            // 
            this.viewPageGroup.ItemLinks.Add(this.fullScreenRibbonButton);
            this.viewPageGroup.Name = "viewPageGroup";
            this.viewPageGroup.Text = "View";
            // 
            // convertPageGroup
            // 
            this.convertPageGroup.ItemLinks.Add(this.convertButton);
            this.convertPageGroup.Name = "convertPageGroup";
            this.convertPageGroup.Text = "Convert";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.spaceBarButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.skipForwardButton);
            this.ribbonPageGroup1.ItemLinks.Add(this.skipBackwardButton);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "ribbonPageGroup1";
            this.ribbonPageGroup1.Visible = false;
            // 
            // hostPanel1
            // 
            this.hostPanel1.Location = new System.Drawing.Point(5, 5);
            this.hostPanel1.Name = "hostPanel1";
            this.hostPanel1.ShowBorder = false;
            this.hostPanel1.Size = new System.Drawing.Size(125, 78);
            this.hostPanel1.TabIndex = 2;
            this.hostPanel1.Text = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(913, 447);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(33, 33, 33);
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.playButton);
            this.panelControl1.Controls.Add(this.pauseButton);
            this.panelControl1.Controls.Add(this.fullScreenButton);
            this.panelControl1.Controls.Add(this.muteCheckBox);
            this.panelControl1.Controls.Add(this.volumeTrackBarControl);
            this.panelControl1.Controls.Add(this.pictureEdit1);
            this.panelControl1.Controls.Add(this.durationLabel);
            this.panelControl1.Controls.Add(this.progressLabel);
            this.panelControl1.Controls.Add(this.progressTrackBar);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControl1.Location = new System.Drawing.Point(0, 387);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(913, 60);
            this.panelControl1.TabIndex = 4;
            this.panelControl1.MouseEnter += new System.EventHandler(this.panelControl1_MouseEnter);
            // 
            // playButton
            // 
            this.playButton.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.playButton.Appearance.Options.UseBackColor = true;
            this.playButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.playButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.playButton.ImageOptions.ImageToTextIndent = 0;
            this.playButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("playButton.ImageOptions.SvgImage")));
            this.playButton.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.playButton.Location = new System.Drawing.Point(5, 23);
            this.playButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.playButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.playButton.Name = "playButton";
            this.playButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.playButton.Size = new System.Drawing.Size(32, 32);
            this.playButton.TabIndex = 2;
            this.playButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.playButton_MouseDown);
            this.playButton.MouseEnter += new System.EventHandler(this.playButton_MouseEnter);
            this.playButton.MouseLeave += new System.EventHandler(this.playButton_MouseLeave);
            this.playButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.playButton_MouseUp);
            // 
            // pauseButton
            // 
            this.pauseButton.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pauseButton.Appearance.Options.UseBackColor = true;
            this.pauseButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pauseButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.pauseButton.ImageOptions.ImageToTextIndent = 0;
            this.pauseButton.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("pauseButton.ImageOptions.SvgImage")));
            this.pauseButton.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.pauseButton.Location = new System.Drawing.Point(5, 23);
            this.pauseButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.pauseButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.pauseButton.Size = new System.Drawing.Size(32, 32);
            this.pauseButton.TabIndex = 3;
            this.pauseButton.Visible = false;
            this.pauseButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pauseButton_MouseDown);
            this.pauseButton.MouseEnter += new System.EventHandler(this.pauseButton_MouseEnter);
            this.pauseButton.MouseLeave += new System.EventHandler(this.pauseButton_MouseLeave);
            this.pauseButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pauseButton_MouseUp);
            // 
            // fullScreenButton
            // 
            this.fullScreenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.fullScreenButton.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.fullScreenButton.Appearance.Options.UseBackColor = true;
            this.fullScreenButton.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.fullScreenButton.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.fullScreenButton.ImageOptions.ImageToTextIndent = 0;
            this.fullScreenButton.ImageOptions.SvgImage = garnotro.Properties.Resources.icons8_fit_to_width_white;
            this.fullScreenButton.ImageOptions.SvgImageSize = new System.Drawing.Size(32, 32);
            this.fullScreenButton.Location = new System.Drawing.Point(875, 23);
            this.fullScreenButton.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.fullScreenButton.LookAndFeel.UseDefaultLookAndFeel = false;
            this.fullScreenButton.Name = "fullScreenButton";
            this.fullScreenButton.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.fullScreenButton.Size = new System.Drawing.Size(32, 32);
            this.fullScreenButton.TabIndex = 10;
            this.fullScreenButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.fullScreenButton_MouseDown);
            this.fullScreenButton.MouseEnter += new System.EventHandler(this.fullScreenButton_MouseEnter);
            this.fullScreenButton.MouseLeave += new System.EventHandler(this.fullScreenButton_MouseLeave);
            this.fullScreenButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.fullScreenButton_MouseUp);
            // 
            // muteCheckBox
            // 
            this.muteCheckBox.Location = new System.Drawing.Point(313, 30);
            this.muteCheckBox.MenuManager = this.ribbon;
            this.muteCheckBox.Name = "muteCheckBox";
            this.muteCheckBox.Properties.AllowFocused = false;
            this.muteCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.White;
            this.muteCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.muteCheckBox.Properties.AutoWidth = true;
            this.muteCheckBox.Properties.Caption = "Mute";
            this.muteCheckBox.Size = new System.Drawing.Size(48, 18);
            this.muteCheckBox.TabIndex = 9;
            this.muteCheckBox.CheckedChanged += new System.EventHandler(this.muteCheckBox_CheckedChanged);
            // 
            // volumeTrackBarControl
            // 
            this.volumeTrackBarControl.EditValue = 100;
            this.volumeTrackBarControl.Location = new System.Drawing.Point(197, 30);
            this.volumeTrackBarControl.MenuManager = this.ribbon;
            this.volumeTrackBarControl.Name = "volumeTrackBarControl";
            this.volumeTrackBarControl.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.volumeTrackBarControl.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("volumeTrackBarControl.Properties.Appearance.Image")));
            this.volumeTrackBarControl.Properties.Appearance.Options.UseBackColor = true;
            this.volumeTrackBarControl.Properties.Appearance.Options.UseImage = true;
            this.volumeTrackBarControl.Properties.AutoSize = false;
            this.volumeTrackBarControl.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.volumeTrackBarControl.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.volumeTrackBarControl.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.volumeTrackBarControl.Properties.LookAndFeel.SkinName = "The Bezier";
            this.volumeTrackBarControl.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.volumeTrackBarControl.Properties.Maximum = 128;
            this.volumeTrackBarControl.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.volumeTrackBarControl.Size = new System.Drawing.Size(109, 26);
            this.volumeTrackBarControl.TabIndex = 8;
            this.volumeTrackBarControl.Value = 100;
            this.volumeTrackBarControl.EditValueChanged += new System.EventHandler(this.volumeTrackBarControl_EditValueChanged);
            this.volumeTrackBarControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.volumeTrackBarControl_MouseDown);
            this.volumeTrackBarControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.volumeTrackBarControl_MouseMove);
            this.volumeTrackBarControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.volumeTrackBarControl_MouseUp);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = resources.GetObject("pictureEdit1.EditValue");
            this.pictureEdit1.Location = new System.Drawing.Point(166, 23);
            this.pictureEdit1.MenuManager = this.ribbon;
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.AllowFocused = false;
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.UltraFlat;
            this.pictureEdit1.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.pictureEdit1.Properties.ReadOnly = true;
            this.pictureEdit1.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit1.Size = new System.Drawing.Size(32, 32);
            this.pictureEdit1.TabIndex = 7;
            // 
            // durationLabel
            // 
            this.durationLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.durationLabel.Appearance.Options.UseForeColor = true;
            this.durationLabel.Location = new System.Drawing.Point(107, 32);
            this.durationLabel.Name = "durationLabel";
            this.durationLabel.Size = new System.Drawing.Size(42, 13);
            this.durationLabel.TabIndex = 5;
            this.durationLabel.Text = "00:00:00";
            // 
            // progressLabel
            // 
            this.progressLabel.Appearance.ForeColor = System.Drawing.Color.White;
            this.progressLabel.Appearance.Options.UseForeColor = true;
            this.progressLabel.Location = new System.Drawing.Point(49, 32);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(42, 13);
            this.progressLabel.TabIndex = 4;
            this.progressLabel.Text = "00:00:00";
            // 
            // progressTrackBar
            // 
            this.progressTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.progressTrackBar.EditValue = null;
            this.progressTrackBar.Location = new System.Drawing.Point(0, 5);
            this.progressTrackBar.MenuManager = this.ribbon;
            this.progressTrackBar.Name = "progressTrackBar";
            this.progressTrackBar.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.progressTrackBar.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("progressTrackBar.Properties.Appearance.Image")));
            this.progressTrackBar.Properties.Appearance.Options.UseBackColor = true;
            this.progressTrackBar.Properties.Appearance.Options.UseImage = true;
            this.progressTrackBar.Properties.AutoSize = false;
            this.progressTrackBar.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.progressTrackBar.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.progressTrackBar.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.progressTrackBar.Properties.LookAndFeel.SkinName = "The Bezier";
            this.progressTrackBar.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            this.progressTrackBar.Properties.Maximum = 100000;
            this.progressTrackBar.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.progressTrackBar.Size = new System.Drawing.Size(913, 38);
            this.progressTrackBar.TabIndex = 0;
            this.progressTrackBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.progressTrackBar_MouseDown);
            this.progressTrackBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.progressTrackBar_MouseMove);
            this.progressTrackBar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.progressTrackBar_MouseUp);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.pictureBox1);
            this.panelControl2.Controls.Add(this.hostPanel1);
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(913, 447);
            this.panelControl2.TabIndex = 5;
            // 
            // timer1
            // 
            this.timer1.Interval = 50;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // containerPanel
            // 
            this.containerPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.containerPanel.Controls.Add(this.panelControl1);
            this.containerPanel.Controls.Add(this.panelControl2);
            this.containerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerPanel.Location = new System.Drawing.Point(0, 161);
            this.containerPanel.Name = "containerPanel";
            this.containerPanel.Size = new System.Drawing.Size(913, 447);
            this.containerPanel.TabIndex = 7;
            // 
            // controlsHideTimer
            // 
            this.controlsHideTimer.Interval = 3000;
            this.controlsHideTimer.Tick += new System.EventHandler(this.controlsHideTimer_Tick);
            // 
            // AVForm2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(913, 608);
            this.Controls.Add(this.containerPanel);
            this.Controls.Add(this.ribbon);
            this.Name = "AVForm2";
            this.Ribbon = this.ribbon;
            this.Text = "AVForm";
            this.Load += new System.EventHandler(this.AVForm2_Load);
            this.Shown += new System.EventHandler(this.AVForm2_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.muteCheckBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.volumeTrackBarControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressTrackBar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressTrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.svgImageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.containerPanel)).EndInit();
            this.containerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
