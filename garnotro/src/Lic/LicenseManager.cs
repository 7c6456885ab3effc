using System.IO;
using System.Threading.Tasks;

namespace garnotro.Lic
{
    /// <summary>
    /// Decides from the licence file whether this copy is in its trial, registered or expired.
    /// With no licence file it asks the licence server for a trial.
    /// </summary>
    internal static class LicenseManager
    {
        static Task<LicenseState> decision = Task.FromResult(LicenseState.Expired);

        /// <summary>Starts the decision off the UI thread.</summary>
        public static Task<LicenseState> Decide()
        {
            return decision = Task.Run(DecideAsync);
        }

        /// <summary>The decided state, waiting for a decision still under way.</summary>
        public static LicenseState State => decision.Result;

        public static bool AllowsViewing => State != LicenseState.Expired;

        static async Task<LicenseState> DecideAsync()
        {
            if (!LicUtils.LicenseFileExists())
            {
                var trial = await OnlineLicUtils.GetNewTrialLicense();
                if (trial.Item1 == OnlineLicUtils.NL_TRIAL_NEW && trial.Item2 != null)
                    SaveLicense(trial.Item2);
                else if (trial.Item1 == OnlineLicUtils.NL_TRIAL_EXPIRED)
                    SaveLicense(LicUtils.GetDummyExpiredTrialLicense());
                else
                    return LicenseState.Expired;
            }
            return GetState(LicUtils.LoadLicenseFileData());
        }

        internal static LicenseState GetState(string licData)
        {
            if (LicUtils.ValidateRegLicense(licData) && LicUtils.GetRegActivatedState(licData) == LicUtils.LicActivatedState.Activated)
                return LicenseState.Registered;
            if (!LicUtils.IsDummyTrialLicense(licData) && LicUtils.ValidateTrialLicense(licData) && LicUtils.GetTrialDaysLeft(licData) > 0)
                return LicenseState.Trial;
            return LicenseState.Expired;
        }

        internal static void SaveLicense(string licData)
        {
            Directory.CreateDirectory(LicUtils.GetLicenseDir());
            LicUtils.SaveLicenseFile(licData);
        }
    }
}
