/*
 * Drives the media viewer end to end through MainForm. Each test builds a MainForm, opens a
 * generated clip with Open, then reads or drives named child controls found with Find and ribbon
 * items clicked with Click. Test media is made once per class by running ffmpeg into a fresh
 * folder, giving a two-second tone and a two-second video with sound. Modal dialogs raised by
 * conversion or errors are answered from a WinForms timer in WithDialogs, whose ticks keep
 * arriving while the dialog runs its own message loop. Pump and Open block by handing conditions
 * to TestEnvironment.WaitFor instead of sleeping the thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using garnotro;
using garnotro.Data;
using garnotro.Forms;
using garnotro.Helper;
using garnotro.Resources;
using Xunit;

namespace Enterprise.Tests
{
    public class AVTests
    {
        /// <summary>
        /// Static initialisers run in textual order, so MediaDir must stay above Wav and Mp4, whose
        /// MakeMedia calls combine paths with it.
        /// </summary>
        static readonly string MediaDir = TestEnvironment.NewFolder();
        /// <summary>
        /// A lavfi sine source lasting 2 seconds gives the "00:00:02" duration the tests assert.
        /// </summary>
        static readonly string Wav = MakeMedia("tone.wav", "-f lavfi -i sine=duration=2");
        /// <summary>
        /// A test pattern and a sine tone, both two seconds long, encoded with libx264 in yuv420p;
        /// -shortest ends the output at the shorter stream.
        /// </summary>
        static readonly string Mp4 = MakeMedia("clip.mp4", "-f lavfi -i testsrc=duration=2:size=160x120:rate=15 -f lavfi -i sine=duration=2 -c:v libx264 -preset ultrafast -pix_fmt yuv420p -shortest");

        /// <summary>
        /// Writes a generated file into MediaDir by running ffmpeg from PATH and waiting for it to
        /// exit. -v error limits its console output to errors and -y overwrites an existing file.
        /// The exit code is not read, so the caller gets only the path.
        /// </summary>
        static string MakeMedia(string name, string arguments)
        {
            string path = Path.Combine(MediaDir, name);
            // The output path is quoted so a folder with spaces stays one argument.
            using (var ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", $"-v error -y {arguments} \"{path}\"") { UseShellExecute = false }))
                ffmpeg.WaitForExit();
            return path;
        }

        /// <summary>Opens the file the way MainForm does once the licence allows viewing; waits until it plays.</summary>
        static AVForm2 Open(MainForm main, string path)
        {
            main.OpenInViewer(path, FileType.FromExtension(Path.GetExtension(path)));
            // Takes the last AVForm2 among the MDI children, which is the one just opened when
            // earlier viewers are still open.
            var av = main.MdiChildren.OfType<AVForm2>().Last();
            // A duration label still reading "00:00:00" means the media has not loaded yet.
            TestEnvironment.WaitFor(() => av.canSafelyCloseForm && Find<Control>(av, "durationLabel").Text != "00:00:00");
            return av;
        }

        /// <summary>
        /// Single throws unless exactly one control with that name exists anywhere below parent, so
        /// a renamed or duplicated control fails the test here.
        /// </summary>
        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).Single();

        static void Click(RibbonForm form, string itemName) => form.Ribbon.Items.Single(i => i.Name == itemName).PerformClick();

        /// <summary>
        /// Calls the protected Control handler named by what (such as OnMouseDown) through
        /// reflection. It passes a left-button event at horizontal offset x and half the control's
        /// height, so the control reacts as if to real mouse input.
        /// </summary>
        static void Mouse(Control control, string what, int x)
        {
            typeof(Control).GetMethod(what, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, control.Height / 2, 0) });
        }

        /// <summary>
        /// Waits a fixed time by giving WaitFor a deadline condition.
        /// </summary>
        static void Pump(int milliseconds)
        {
            var until = DateTime.Now.AddMilliseconds(milliseconds);
            TestEnvironment.WaitFor(() => DateTime.Now > until);
        }

        /// <summary>Runs action while every tick hands the topmost modal dialog to onDialog.</summary>
        static void WithDialogs(Action action, Action<Form> onDialog)
        {
            // A Forms timer ticks on the UI thread. While action waits inside ShowDialog, the
            // dialog's message loop still delivers the ticks, and that is what lets onDialog
            // answer the dialog. Leaving the using disposes the timer and stops the ticks.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Visible && Modal selects dialogs only, and taking the last such open form
                    // targets the top one.
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (dialog != null)
                        onDialog(dialog);
                };
                timer.Start();
                action();
            }
        }

        [Theory]
        [InlineData("tone.wav")]
        [InlineData("clip.mp4")]
        public void OpensAndPlaysShowingDurationAndPosition(string name)
        {
            using (var main = new MainForm())
            {
                main.Show();
                var av = Open(main, Path.Combine(MediaDir, name));
                Assert.Equal(name, av.Text);
                Assert.Equal("00:00:02", Find<Control>(av, "durationLabel").Text);
                // Waits for the position to pass one second, which shows that playback advances.
                TestEnvironment.WaitFor(() => Find<Control>(av, "progressLabel").Text == "00:00:01");
                Assert.True(Find<TrackBarControl>(av, "progressTrackBar").Value > 0);
                // At the end the file is rewound and left paused.
                TestEnvironment.WaitFor(() => Find<Control>(av, "playButton").Visible && Find<TrackBarControl>(av, "progressTrackBar").Value == 0);
            }
        }

        [Fact]
        public void PlayPauseAndSeek()
        {
            using (var main = new MainForm())
            {
                main.Show();
                var av = Open(main, Wav);
                var bar = Find<TrackBarControl>(av, "progressTrackBar");
                var position = Find<Control>(av, "progressLabel");
                // Pauses only after playback has moved the bar, so pausedAt is a real mid-file
                // position.
                TestEnvironment.WaitFor(() => Find<Control>(av, "pauseButton").Visible && bar.Value > 0);

                Mouse(Find<Control>(av, "pauseButton"), "OnMouseUp", 1);
                Assert.True(Find<Control>(av, "playButton").Visible);
                int pausedAt = bar.Value;
                // The UI keeps pumping for 300 ms; an unchanged bar value shows that playback
                // really stopped.
                Pump(300);
                Assert.Equal(pausedAt, bar.Value);

                // Dragging the bar seeks: three quarters into 2 s is 1.5 s.
                Mouse(bar, "OnMouseDown", bar.Width * 3 / 4);
                // Down, move and up at the same x make a complete drag.
                Mouse(bar, "OnMouseMove", bar.Width * 3 / 4);
                Mouse(bar, "OnMouseUp", bar.Width * 3 / 4);
                // 1.5 s is shown in whole seconds, so the label reads one second.
                Assert.Equal("00:00:01", position.Text);
                Click(av, "skipBackwardButton");
                Assert.Equal("00:00:00", position.Text);

                // Resumes playback from the rewound start; the wait sees it reach one second.
                Click(av, "spaceBarButton");
                TestEnvironment.WaitFor(() => Find<Control>(av, "pauseButton").Visible && position.Text == "00:00:01");
            }
        }

        [Fact]
        public void VolumeAndMuteAreKeptAcrossARestart()
        {
            using (var main = new MainForm())
            {
                main.Show();
                var av = Open(main, Wav);
                Find<TrackBarControl>(av, "volumeTrackBarControl").Value = 40;
                Find<CheckEdit>(av, "muteCheckBox").Checked = true;
                // Closing the viewer is the point at which the test expects volume and mute to
                // reach local settings.
                av.Close();
            }
            // Reloading Globals.LocalSettings from what was saved imitates a restart, so the next
            // viewer reads persisted values and not in-memory ones.
            Globals.LocalSettings = SettingsHelper.LoadLocalSettings();
            using (var main = new MainForm())
            {
                main.Show();
                // A different file is opened, so the restored values cannot come from anything
                // tied to the first file.
                var av = Open(main, Mp4);
                Assert.Equal(40, Find<TrackBarControl>(av, "volumeTrackBarControl").Value);
                Assert.True(Find<CheckEdit>(av, "muteCheckBox").Checked);
            }
        }

        [Fact]
        public void FullScreenAndEscapeBack()
        {
            using (var main = new MainForm())
            {
                main.Show();
                var av = Open(main, Mp4);
                Click(av, "fullScreenRibbonButton");
                Assert.True(main.IsMdiChildFullScreen());
                Assert.Equal(FormBorderStyle.None, main.FormBorderStyle);
                Assert.False(main.Ribbon.Visible || av.Ribbon.Visible);
                Assert.Equal(FormWindowState.Maximized, av.WindowState);

                // ProcessDialogKey is protected, so it is fetched by reflection; a true result
                // means the viewer handled Escape.
                var processDialogKey = typeof(AVForm2).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance);
                Assert.True((bool)processDialogKey.Invoke(av, new object[] { Keys.Escape }));
                Assert.False(main.IsMdiChildFullScreen());
                Assert.Equal(FormBorderStyle.Sizable, main.FormBorderStyle);
                Assert.True(main.Ribbon.Visible && av.Ribbon.Visible);
            }
        }

        [Fact]
        public void ConvertWritesTheFileAndCancelStopsIt()
        {
            string outDir = TestEnvironment.NewFolder();
            // Ten seconds at 640x480 and 25 fps makes a conversion long enough to cancel after its
            // progress first rises above zero.
            string longClip = MakeMedia("long.mp4", "-f lavfi -i testsrc=duration=10:size=640x480:rate=25 -c:v libx264 -preset ultrafast");
            using (var main = new MainForm())
            {
                main.Show();
                var av = Open(main, Wav);
                // The options dialog gets the output folder and OK. The progress dialog's cancel
                // button shows strings.OK once conversion has finished, and clicking it then
                // closes the dialog.
                WithDialogs(() => Click(av, "convertButton"), dialog =>
                {
                    if (dialog is AVConvertOptionsForm)
                    {
                        Find<TextBox>(dialog, "outputDirectoryTextBox").Text = outDir;
                        Find<SimpleButton>(dialog, "okButton").PerformClick();
                    }
                    else if (dialog is AVConvertForm && Find<Control>(dialog, "cancelButton").Text == strings.OK)
                        Find<SimpleButton>(dialog, "cancelButton").PerformClick();
                });
                string mp3 = Path.Combine(outDir, "tone.mp3");
                Assert.True(File.Exists(mp3) && new System.IO.FileInfo(mp3).Length > 1000);
                // A finished conversion leaves the rating flow allowed on close; the cancelled
                // conversion below does not.
                Assert.True(av.AllowRatingFlowOnClose());

                av = Open(main, longClip);
                bool cancelledShown = false;
                WithDialogs(() => Click(av, "convertButton"), dialog =>
                {
                    if (dialog is AVConvertOptionsForm)
                    {
                        Find<TextBox>(dialog, "outputDirectoryTextBox").Text = outDir;
                        Find<ComboBox>(dialog, "formatComboBox").SelectedItem = AVConvertOption.VideoOptions.Single(o => o.TargetFileType == FileType.webm);
                        Find<SimpleButton>(dialog, "okButton").PerformClick();
                    }
                    else if (dialog is AVConvertForm && Find<ProgressBar>(dialog, "progressBar").Value > 0)
                        Find<SimpleButton>(dialog, "cancelButton").PerformClick();
                    else if (dialog.Text == strings.AVCancelTitle)
                    {
                        cancelledShown = true;
                        dialog.Close();
                    }
                });
                Assert.True(cancelledShown);
                Assert.False(av.AllowRatingFlowOnClose());
                // The UI pumps for half a second before the check that no partial long.webm is
                // left.
                Pump(500);
                Assert.False(File.Exists(Path.Combine(outDir, "long.webm")));
            }
        }

        [Fact]
        public void UnreadableFileReportsAnOpenErrorAndCloses()
        {
            string bad = Path.Combine(TestEnvironment.NewFolder(), "bad.mp4");
            // Plain text under an .mp4 name gives a file the player cannot open.
            File.WriteAllText(bad, "not a video");
            using (var main = new MainForm())
            {
                main.Show();
                bool errorShown = false;
                WithDialogs(() =>
                {
                    main.OpenInViewer(bad, FileType.mp4);
                    // The wait runs inside action, so the timer keeps handling dialogs until an
                    // error has been seen and the viewer has closed itself.
                    TestEnvironment.WaitFor(() => errorShown && main.MdiChildren.Length == 0);
                }, dialog =>
                {
                    // The |= keeps the flag set once an error dialog has appeared. Every dialog is
                    // closed, so none blocks the test.
                    errorShown |= dialog.Text == strings.Error;
                    dialog.Close();
                });
            }
        }

        [Fact]
        public void ShowsTheMediaInformationGroup()
        {
            using (var main = new MainForm())
            {
                main.Show();
                var av = Open(main, Mp4);
                // The test waits for ExifToolFileInfo to be filled in; ?. covers GetFileInfo still
                // returning null.
                TestEnvironment.WaitFor(() => av.GetFileInfo()?.ExifToolFileInfo != null);
                var media = av.GetFileInfo().ExifToolFileInfo;
                Assert.Equal(strings.AVMediaInformation, media.Title);
                Assert.Contains(media.Items, item => item.Item1 == "Duration");
            }
        }
    }
}
