using System;
using System.Configuration;
using garnotro.Util;

namespace garnotro.Helper
{
    public static class AppSourceHelper
    {
        /// <summary>Where this copy was installed from, and the affiliate that referred it (App.config).</summary>
        public static Tuple<string, string> GetAppSourceAndAffiliate()
        {
            return new Tuple<string, string>(ConfigurationManager.AppSettings["AppSource"] ?? AppUtils.GARNOTROBuildType, ConfigurationManager.AppSettings["AffiliateId"] ?? "");
        }
    }
}
