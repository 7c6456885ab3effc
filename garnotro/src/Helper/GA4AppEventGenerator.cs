/*
 * Builds the analytics event that reports the app's state. The constructor stores a parameter
 * name, its value and a license state. GenerateParams returns that pair along with the app
 * version, OS version, architecture values and culture code. GetEventName picks one of three event
 * names from the license state. Both methods read only the stored fields and static helpers, so
 * they can be called in any order and more than once.
 */
namespace garnotro.Helper
{
    using System;
    using System.Collections.Generic;
    using garnotro.Util;

    /// <summary>
    /// 앱 상태 로그를 생성하는 클래스입니다. <br/>
    /// generates the app status event.
    /// </summary>
    internal class GA4AppEventGenerator : GA4EventGenerator
    {
        /// <summary>
        /// GetEventName picks one of these three names from licenseState.
        /// </summary>
        private const string APP_EVENT_TRIAL_EVENT = "garnotro4_web_event_trial";
        private const string APP_EVENT_REGISTERED_EVENT = "garnotro4_web_event_reg";
        private const string APP_EVENT_EXPIRED_EVENT = "garnotro4_web_event_exp";

        /// <summary>
        /// Becomes a key in the dictionary built by GenerateParams. A null param therefore makes
        /// the initializer throw, because Dictionary rejects null keys.
        /// </summary>
        private string param;
        private string value;
        private LicenseState licenseState;

        public GA4AppEventGenerator(string param, string value, LicenseState licenseState)
        {
            this.param = param;
            this.value = value;
            this.licenseState = licenseState;
        }

        public Dictionary<string, object> GenerateParams()
        {
            string appVersion = AppUtils.GetPrintableAppVersion();
            string osVersion = AppUtils.GetOSVersion();
            string language = null;

            // If reading the culture code throws, the event is still built, with language set to
            // "unknown".
            try
            {
                language = CultureUtils.GetCurrentCultureCode();
            }
            catch (Exception)
            {
                language = "unknown";
            }

            // A null or empty value is reported as "na"; for example, value "" produces the entry
            // {param: "na"}.
            string theValue = string.IsNullOrEmpty(value) ? "na" : value;
            return new Dictionary<string, object>() {
                { param, theValue },
                { "app_version", appVersion },
                { "os_version", osVersion },
                { "arch",AppUtils.WindowsArchitecture },
                { "w_arch",AppUtils.WindowsArchitecture3264 },
                { "language", language },
            };
        }

        public string GetEventName()
        {
            string eventName;
            // Any state other than Registered or Trial falls through to the expired event name.
            if (licenseState.Equals(LicenseState.Registered))
            {
                eventName = APP_EVENT_REGISTERED_EVENT;
            }
            else if (licenseState.Equals(LicenseState.Trial))
            {
                eventName = APP_EVENT_TRIAL_EVENT;
            }
            else
            {
                eventName = APP_EVENT_EXPIRED_EVENT;
            }

            return eventName;
        }
    }
}
