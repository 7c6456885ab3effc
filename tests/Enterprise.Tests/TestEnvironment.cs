using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    sealed class ModuleInitializerAttribute : Attribute { }
}

namespace Enterprise.Tests
{
    /// <summary>
    /// Every test runs with its own per-user and shared folders and with the vendor server stand-in
    /// on 127.0.0.1:18765 (the tests' App.config points the program at it).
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
            Server.Start(18765, ReportsDir);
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

        /// <summary>Runs action, answering the first modal form it opens with onDialog (which closes it).</summary>
        public static void WithDialog(Action action, Action<Form> onDialog)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible && f.Modal);
                if (dialog != null)
                {
                    timer.Stop();
                    onDialog(dialog);
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }
    }
}
