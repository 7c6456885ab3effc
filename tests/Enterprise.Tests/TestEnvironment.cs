using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

// The tests drive one WinForms UI and share the program's static state: one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Enterprise.Tests
{
    /// <summary>
    /// Every test runs with its own per-user and shared folders and with the vendor server stand-in
    /// on 127.0.0.1:28765 (the tests' App.config points the program at it).
    /// </summary>
    static class TestEnvironment
    {
        public static readonly string Root = Path.Combine(Path.GetTempPath(), "garnotro-tests-" + Guid.NewGuid().ToString("N"));
        public static readonly string ReportsDir = Path.Combine(Root, "reports");
        public static readonly VendorServer.Server Server = new VendorServer.Server();

        [ModuleInitializer]
        internal static void Initialize()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "user"));
            Environment.SetEnvironmentVariable("PUBLIC", Path.Combine(Root, "public"));
            Server.Start(28765, ReportsDir);
            // Read the server settings before anything else: under the test host, Mono's App.config
            // settings are lost once the first HTTP request has loaded the network configuration.
            RuntimeHelpers.RunClassConstructor(typeof(garnotro.Lic.OnlineLicUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(garnotro.Util.ReportingUtils).TypeHandle);
        }

        public static string NewFolder()
        {
            string path = Path.Combine(Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Pumps the UI message loop until the condition holds (at most 20 s).</summary>
        public static void WaitFor(Func<bool> condition)
        {
            var until = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.Now > until)
                    throw new TimeoutException();
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>Types a full path into Mono's open/save file dialog and confirms it.</summary>
        public static void AnswerFileDialog(Form dialog, string path)
        {
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
        }

        /// <summary>
        /// Runs action, answering the first modal form it opens with onDialog. A failing answer closes the form and
        /// fails the test, so no test waits on a dialog for ever.
        /// </summary>
        public static void WithDialog(Action action, Action<Form> onDialog)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            Exception failure = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible && f.Modal && f.IsHandleCreated);
                if (dialog == null)
                    return;
                timer.Stop();
                try { onDialog(dialog); }
                catch (Exception ex) { failure = ex; dialog.Close(); }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            if (failure != null)
                throw failure;
        }
    }
}

namespace Enterprise.Tests
{
    static class TestFiles
    {
        /// <summary>A small JPEG image.</summary>
        public static string Jpeg(string folder, string name = "photo.jpg")
        {
            string path = Path.Combine(folder, name);
            using (var bitmap = new System.Drawing.Bitmap(32, 24))
                bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Jpeg);
            return path;
        }

        /// <summary>A short silent PCM WAVE file.</summary>
        public static string Wav(string folder, string name = "sound.wav")
        {
            string path = Path.Combine(folder, name);
            int samples = 8000;
            using (var writer = new BinaryWriter(File.Create(path)))
            {
                writer.Write(System.Text.Encoding.ASCII.GetBytes("RIFF")); writer.Write(36 + samples * 2);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("WAVEfmt ")); writer.Write(16); writer.Write((short)1); writer.Write((short)1);
                writer.Write(8000); writer.Write(16000); writer.Write((short)2); writer.Write((short)16);
                writer.Write(System.Text.Encoding.ASCII.GetBytes("data")); writer.Write(samples * 2); writer.Write(new byte[samples * 2]);
            }
            return path;
        }

        /// <summary>Puts a stand-in xdg-open first on PATH; returns the file it writes each opened URL to.</summary>
        public static string FakeBrowser()
        {
            string bin = TestEnvironment.NewFolder(), log = Path.Combine(bin, "opened.txt");
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + log + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            return log;
        }
    }
}
