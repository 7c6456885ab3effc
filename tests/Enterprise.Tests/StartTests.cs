/*
 * Checks the start screen: MainForm should show a visible HomeControl2 with the welcome text and
 * three tile buttons, and clicking the open tile should call the parameterless DoOpenFile on the
 * host given to HomeControl2. A recording host stands in for that host and keeps the name of the
 * last operation called.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using garnotro.Controls;
using garnotro.Data;
using garnotro.Forms;
using Xunit;

namespace Enterprise.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainFormShowsTheHomeScreen()
        {
            using (var form = new MainForm())
            {
                form.Show();
                // Single() fails the test if MainForm's direct controls hold no HomeControl2 or
                // more than one.
                var home = form.Controls.OfType<HomeControl2>().Single();
                Assert.True(home.Visible);
                Assert.Equal("Welcome to garnotro", home.Controls["welcomeLabel"].Text);
                // Buttons are looked up by control name, so each expected text pairs with a name
                // by position.
                Assert.Equal(new[] { "Browse Files", "Open a File", "Convert Files" },
                    new[] { "btnBrowse", "btnOpen", "btnConvert" }.Select(n => home.Controls[n].Text));
            }
        }

        [Fact]
        public void OpenTileReachesTheHost()
        {
            var host = new RecordingHost();
            using (var home = new HomeControl2(host))
            {
                ((SimpleButton)home.Controls["btnOpen"]).PerformClick();
                Assert.Equal("DoOpenFile", host.Called);
            }
        }

        class RecordingHost : IHomeOperations
        {
            /// <summary>
            /// Each overload writes a distinct string, so the test can tell DoOpenFile() apart from
            /// its overloads.
            /// </summary>
            public string Called;
            public void DoOpenFile() => Called = "DoOpenFile";
            public void DoOpenFile(string filePath) => Called = "DoOpenFile(path)";
            public void DoOpenFile(string filePath, FileType fileType) => Called = "DoOpenFile(path, type)";
            public void DoConvertFile() => Called = "DoConvertFile";
            public void DoConvertMultipleFiles(string presetsFilePath) => Called = "DoConvertMultipleFiles";
            public void DoOpenFileExplorer(string initialPath = null) => Called = "DoOpenFileExplorer";
            public void DoShowHelpMeDecide() => Called = "DoShowHelpMeDecide";
        }
    }
}
