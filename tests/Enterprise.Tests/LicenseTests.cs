/*
 * Checks licence decisions and the unhandled-error path. Deleting the licence file leads Decide to
 * Expired, which stays Expired on a second call, and text that is not a licence maps to Expired.
 * An exception raised on the UI thread shows the error dialog and ends in a report file containing
 * its message.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using garnotro;
using garnotro.Lic;
using garnotro.Util;
using Xunit;

namespace Enterprise.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void FirstStartAsksForATrialAndEndsExpired()
        {
            File.Delete(LicUtils.GetLicensePath());
            // Decide returns a task; Result blocks until it completes.
            Assert.Equal(LicenseState.Expired, LicenseManager.Decide().Result);
            // The stand-in said the trial is over: the dummy expired trial licence is kept.
            Assert.True(LicUtils.IsDummyTrialLicense(LicUtils.LoadLicenseFileData()));
            // Deciding again with the saved dummy licence in place gives the same state.
            Assert.Equal(LicenseState.Expired, LicenseManager.Decide().Result);
        }

        [Fact]
        public void UnreadableLicenceIsExpired()
        {
            Assert.Equal(LicenseState.Expired, LicenseManager.GetState("not a licence"));
        }

        [Fact]
        public void UnhandledExceptionShowsTheDialogAndPostsTheReport()
        {
            ReportingUtils.RegisterErrorHandlers();
            string message = null;
            TestEnvironment.WithDialog(() => Application.OnThreadException(new InvalidOperationException("boom " + Guid.NewGuid())), dialog =>
            {
                message = dialog.Controls["messageTextBox"].Text;
                ((IButtonControl)dialog.Controls["okButton"]).PerformClick();
            });
            Assert.Contains("boom", message);
            // 41 characters cover "boom " plus the 36-character GUID. This value is unique to the
            // run and identifies the matching report.
            string id = message.Substring(message.IndexOf("boom", StringComparison.Ordinal), 41);
            // The wait passes once any file in the reports folder contains that id.
            TestEnvironment.WaitFor(() => Directory.Exists(TestEnvironment.ReportsDir)
                && Directory.GetFiles(TestEnvironment.ReportsDir).Any(f => File.ReadAllText(f).Contains(id)));
        }
    }
}
