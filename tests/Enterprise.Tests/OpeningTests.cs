using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using garnotro;
using garnotro.Controls;
using garnotro.Forms;
using garnotro.Lic;
using Xunit;

namespace Enterprise.Tests
{
    public class OpeningTests
    {
        public OpeningTests()
        {
            File.Delete(LicUtils.GetLicensePath());
            Assert.Equal(LicenseState.Expired, LicenseManager.Decide().Result);
        }

        static RegisterToViewForm ShownRegisterToView(MainForm mainForm, string path)
        {
            var child = Assert.IsType<RegisterToViewForm>(mainForm.MdiChildren.Single());
            Assert.Equal(Path.GetFileName(path), child.Text);
            TestEnvironment.WaitFor(() => child.Controls.Find("fiScrollableControl", true).Any());
            Assert.Contains(child.Controls.Find("fiScrollableControl", true).Single().Controls.Cast<Control>(), c => c.Text == Path.GetFileName(path));
            return child;
        }

        [Fact]
        public void CommandLineFileOpensInRegisterToViewAndClosingBringsHomeBack()
        {
            string path = TestFiles.Jpeg(TestEnvironment.NewFolder());
            using (var mainForm = new MainForm(path))
            {
                mainForm.Show();
                var home = mainForm.Controls.OfType<HomeControl2>().Single();
                var child = ShownRegisterToView(mainForm, path);
                Assert.False(home.Visible);
                child.Close();
                Assert.Empty(mainForm.MdiChildren);
                Assert.True(home.Visible);
            }
        }

        [Fact]
        public void OpenTileOpensTheChosenFile()
        {
            string path = TestFiles.Wav(TestEnvironment.NewFolder());
            using (var mainForm = new MainForm())
            {
                mainForm.Show();
                var home = mainForm.Controls.OfType<HomeControl2>().Single();
                TestEnvironment.WithDialog(() => ((SimpleButton)home.Controls["btnOpen"]).PerformClick(), dialog => TestEnvironment.AnswerFileDialog(dialog, path));
                ShownRegisterToView(mainForm, path);
            }
        }

        [Theory]
        [InlineData("ABCDE-FGHIJ-KLMNO-PQRST-UVWXY", "The licence server refused the activation (code 33).")]
        [InlineData("  ", "Please enter your licence key.")]
        public void ActivateNowShowsTheRefusalAndRegistersNothing(string key, string expected)
        {
            string path = TestFiles.Jpeg(TestEnvironment.NewFolder());
            string licence = LicUtils.LoadLicenseFileData();
            using (var mainForm = new MainForm(path))
            {
                mainForm.Show();
                var child = ShownRegisterToView(mainForm, path);
                string status = null;
                TestEnvironment.WithDialog(() => ((SimpleButton)child.Controls.Find("registerButton", true).Single()).PerformClick(), dialog =>
                {
                    var activation = (ActivationForm)dialog;
                    activation.Controls["keyEdit"].Text = key;
                    var activated = activation.ActivateAsync();
                    TestEnvironment.WaitFor(() => activated.IsCompleted);
                    Assert.False(activated.Result);
                    status = activation.Controls["statusLabel"].Text;
                    activation.Close();
                });
                Assert.Equal(expected, status);
                Assert.Equal(licence, LicUtils.LoadLicenseFileData());
                Assert.Equal(LicenseState.Expired, LicenseManager.State);
                Assert.IsType<RegisterToViewForm>(mainForm.MdiChildren.Single());
            }
        }
    }
}
