using System;
using System.Diagnostics;
using garnotro.Util;

namespace garnotro.Helper
{
    public static class UrlHelper
    {
        public static string EncodeUrl(string text)
        {
            return Uri.EscapeDataString(text ?? "");
        }

        /// <summary>Adds the app version and language to a link, so the page can answer for them.</summary>
        public static string GetTrackingUrl(string url)
        {
            return url + (url.Contains("?") ? "&" : "?") + "v=" + EncodeUrl(AppUtils.GetPrintableAppVersion()) + "&lng=" + EncodeUrl(CultureUtils.GetCurrentCultureCode());
        }

        /// <summary>Opens the link in the user's browser.</summary>
        public static void OpenUrl(string url)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start(new ProcessStartInfo("xdg-open", "\"" + url + "\"") { UseShellExecute = false });
                else
                    Process.Start(url);
            }
            catch (Exception)
            { }
        }
    }
}
