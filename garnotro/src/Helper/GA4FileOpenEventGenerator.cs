/*
 * Builds the analytics event that reports an attempt to open a file. The constructor captures the
 * path, the detected FileType, the license state and whether the open succeeded. GenerateParams
 * derives the extension, the combined extension/type/result keys, the file size and environment
 * details. GetEventName maps the license state to one of three event names. If the culture or
 * file-size lookup throws, it is replaced by a placeholder, so the event can still be built when
 * those lookups fail.
 */
namespace garnotro.Helper
{
    using System;
    using System.Collections.Generic;
    using garnotro.Data;
    using garnotro.Util;

    /// <summary>
    /// 파일 열기 로그를 생성하는 클래스입니다. <br/>
    /// generates the file open event.
    /// </summary>
    internal class GA4FileOpenEventGenerator : GA4EventGenerator
    {
        private const string FILE_OPEN_TRIAL_EVENT = "garnotro4_web_open_trial";
        private const string FILE_OPEN_REGISTERED_EVENT = "garnotro4_web_open_reg";
        private const string FILE_OPEN_EXPIRED_EVENT = "garnotro4_web_open_exp";

        private string filePath;
        private FileType fileType;
        private LicenseState licenseState;
        /// <summary>
        /// Rendered as "true" or "false" in the last segment of extension_type_open.
        /// </summary>
        private bool opened;

        public GA4FileOpenEventGenerator(string filePath, FileType fileType, LicenseState licenseState, bool opened)
        {
            this.filePath = filePath;
            this.fileType = fileType;
            this.licenseState = licenseState;
            this.opened = opened;
        }

        public Dictionary<string, object> GenerateParams()
        {
            string appVersion = AppUtils.GetPrintableAppVersion();
            string osVersion = AppUtils.GetOSVersion();
            string language = null;

            try
            {
                language = CultureUtils.GetCurrentCultureCode();
            }
            catch (Exception)
            {
                language = "unknown";
            }

            // Stays -1 when the size lookup throws, so a file_size of -1 marks a size that could
            // not be read.
            long fileSizeInBytes = -1;
            try
            {
                fileSizeInBytes = FileUtils.GetFileSizeInBytes(filePath);
            }
            catch (Exception)
            {
            }

            // A null extension is recorded as "none" rather than leaving an empty segment in the
            // combined keys.
            string extensionWithoutDot = FileUtils.GetFileExtensionWithoutDot(filePath);
            if (extensionWithoutDot == null)
            {
                extensionWithoutDot = "none";
            }

            string metaType = null;
            // The unknown FileType is written as "unknown"; every other type contributes its
            // Extension.
            if (fileType.Equals(FileType.unknown))
            {
                metaType = "unknown";
            }
            else
            {
                metaType = fileType.Extension;
            }

            string openStr = null;
            if (opened)
            {
                openStr = "true";
            }
            else
            {
                openStr = "false";
            }

            // For example, a file named x.dat with an unknown type that failed to open gives
            // extension_type "dat:unknown" and extension_type_open "dat:unknown:false". A "txt"
            // file whose type has Extension "txt" and that opened gives "txt:txt:true".
            string extensionType = extensionWithoutDot + ":" + metaType;
            string extensionTypeOpen = extensionType + ":" + openStr;

            return new Dictionary<string, object>() {
                { "extension", extensionWithoutDot },
                { "extension_type", extensionType },
                { "extension_type_open", extensionTypeOpen },
                { "app_version", appVersion },
                { "os_version", osVersion },
                { "arch",AppUtils.WindowsArchitecture },
                { "w_arch",AppUtils.WindowsArchitecture3264 },
                { "file_size", fileSizeInBytes },
                { "language", language },
            };
        }

        public string GetEventName()
        {
            string eventName;
            // Uses the same mapping as the app event: any state that is not Registered or Trial
            // gets the expired name.
            if (licenseState.Equals(LicenseState.Registered))
            {
                eventName = FILE_OPEN_REGISTERED_EVENT;
            }
            else if (licenseState.Equals(LicenseState.Trial))
            {
                eventName = FILE_OPEN_TRIAL_EVENT;
            }
            else
            {
                eventName = FILE_OPEN_EXPIRED_EVENT;
            }

            return eventName;
        }
    }
}
