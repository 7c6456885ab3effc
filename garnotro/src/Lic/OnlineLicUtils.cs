/*
 * Talks to the license server over HTTPS form posts for five operations: requesting a trial,
 * checking a trial, activating, checking and deactivating a registered key. Each public method
 * picks an endpoint path, a PassphraseType and a timeout, then calls doAsyncPostRequest. That
 * method sends the machine fingerprint, a passphrase and an SHA1 check value, parses the JSON
 * reply and accepts it only if its "c" field equals the expected return passphrase. Local failures
 * and server replies come back as one int drawn from the constant groups below. Only
 * GetNewTrialLicense turns a reply into license data, via LicUtils.EncryptTrialLicense.
 */
using garnotro.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace garnotro.Lic
{
    internal class OnlineLicUtils
    {
        /// <summary>The licence server's scheme and host (App.config LicenseServer).</summary>
        static readonly string LicenseServer = System.Configuration.ConfigurationManager.AppSettings["LicenseServer"] ?? "https://license.example";



        /* Online license utils for detailed, enumerable error states */
        public const int OL_ERR_SERVER = 1;
        /// <summary>
        /// Codes 1-6 are errors. Connect, JSON-format and checksum errors are produced locally, and
        /// the server may also return some of them as "ret".
        /// </summary>
        public const int OL_ERR_UNKNOWN = 2;
        public const int OL_ERR_CONNECT = 3;
        public const int OL_ERR_JSON_FORMAT = 4;
        public const int OL_ERR_INVALID_REQUEST = 5;
        public const int OL_ERR_INVALID_RESPONSE_CHECKSUM = 6;


        /// <summary>
        /// Replies from the new-trial endpoint; only NL_TRIAL_NEW carries a key.
        /// NL_TRIAL_ERR_BAD_SN is set locally when the returned key fails ValidateTrialKey.
        /// </summary>
        public const int NL_TRIAL_NEW = 11;
        public const int NL_TRIAL_EXPIRED = 12;
        public const int NL_TRIAL_ERR_BAD_SN = 13;
        public const int NL_REG_USER = 14;
        public const int NL_REG_USER_DEACTIVATED = 15;
        public const int NL_REG_USER_ERR_BAD_SN = 16;



        /// <summary>
        /// Replies from the trial-check endpoint, passed straight through by CheckTrialLicense.
        /// </summary>
        public const int CT_OK = 21;
        public const int CT_EXPIRED = 22;
        public const int CT_NOT_FOUND = 23;



        /// <summary>
        /// Replies from the activation endpoint, passed straight through by ActivateRegLicense.
        /// </summary>
        public const int AL_REG_ACTIVATION_SUCCESSFUL = 31;
        public const int AL_REG_TOO_MANY_ACTIVATIONS = 32;
        public const int AL_REG_INVALID_KEY = 33;
        public const int AL_REG_REVOKED = 34;



        /// <summary>
        /// Replies from the activation-check endpoint, passed straight through by CheckRegLicense.
        /// </summary>
        public const int CA_OK = 41;
        public const int CA_REVOKED = 42;
        public const int CA_INVALID_KEY = 43;
        public const int CA_DEACTIVATED = 44;
        public const int CA_ACTIVATION_NOT_FOUND = 45;



        /// <summary>
        /// Replies from the deactivation endpoint, passed straight through by DeactivateRegLicense.
        /// </summary>
        public const int DA_OK = 51;
        public const int DA_NO_ACTIVATION_FOUND = 52;



        // Helper function to do the asynchronous request via the HttpClient



        private static async Task<string> doPostRequest(string url, PassphraseType passphraseType, string key, int timeoutMs)
        {
            string result = null;
            // A new client is created and disposed for each request, so the timeout set below
            // applies only to this call.
            using (HttpClient client = new HttpClient())
            {
                string fingerprint = LicUtils.GetMachineFingerprint();
                string passphrase = getPassphrase(passphraseType);
                Tuple<string, string> appsource_affiliate = garnotro.Helper.AppSourceHelper.GetAppSourceAndAffiliate();
                var values = new Dictionary<string, string>
            {
                { "fingerprint", fingerprint },
                { "passphrase", passphrase },
                { "c", HashUtils.SHA1(fingerprint + getPassphrase(passphraseType)).ToLower() },
                { "s", appsource_affiliate.Item1},
                { "a", appsource_affiliate.Item2},
                { "v", AppUtils.GetAppVersion() },
                { "o", AppUtils.GetOSVersion() },
                { "l", CultureUtils.GetCurrentCultureCode() }
            };

                // The key is sent only when present, so a reg record that does not decrypt
                // produces a request without "k".
                if (!string.IsNullOrWhiteSpace(key))
                {
                    values.Add("k", key);
                }

                var content = new FormUrlEncodedContent(values);
                client.Timeout = TimeSpan.FromMilliseconds(timeoutMs);

                // PostAsync does not throw for error status codes, so the body is read whatever
                // the status. A timeout or network failure throws, and the caller reports it as
                // OL_ERR_CONNECT.
                var response = await client.PostAsync(url, content);
                result = await response.Content.ReadAsStringAsync();
            }
            return result;
        }


        /// <summary>
        /// Returns (isError, code, json). On error the code is a local OL_ERR value and the JSON is
        /// null. Otherwise the code is the server's "ret" and the JSON is the parsed reply.
        /// </summary>
        private static async Task<Tuple<bool, int, JObject>> doAsyncPostRequest(string url, PassphraseType passphraseType, string key, int timeout)
        {
            string result = null;
            try
            {
                result = await doPostRequest(url, passphraseType, key, timeout);
            }
            catch (Exception)
            {
                /* Exception occurred: likely could not connect to server */
                return new Tuple<bool, int, JObject>(true, OL_ERR_CONNECT, null);
            }

            /* Convert result to json string */
            JObject response = null;
            try
            {
                // A null or non-JSON body, such as an HTML error page, lands here as
                // OL_ERR_JSON_FORMAT.
                response = JObject.Parse(result);
            }
            catch (Exception)
            {
                return new Tuple<bool, int, JObject>(true, OL_ERR_JSON_FORMAT, null);
            }

            /* Validate incoming request by comparing received "c" to calculated result */
            string retPass = null;
            try
            {
                // A missing "c" field makes the indexer return null, so ToString throws and
                // retPass stays null, which fails the check below.
                retPass = response["c"].ToString();
            }
            catch (Exception) { }
            // The comparison is exact and case-sensitive against the fixed reply passphrase for
            // this request type.
            if (string.IsNullOrWhiteSpace(retPass) || !(getReturnPassphrase(passphraseType).Equals(retPass)))
            {
                return new Tuple<bool, int, JObject>(true, OL_ERR_INVALID_RESPONSE_CHECKSUM, null);
            }


            /* Get return code */
            int ret;
            try
            {
                // A missing or non-integer "ret" is reported as a format error rather than a
                // server code.
                ret = response["ret"].ToObject<int>();
            }
            catch (Exception)
            {
                return new Tuple<bool, int, JObject>(true, OL_ERR_JSON_FORMAT, null);
            }
            return new Tuple<bool, int, JObject>(false, ret, response);
        }





        /* Get a new trial license */
        public async static Task<Tuple<int, string>> GetNewTrialLicense()
        {
            PassphraseType passphraseType = PassphraseType.NoLicense;
            // A 30-second timeout; no key is sent because the server issues one.
            Tuple<bool, int, JObject> response = await doAsyncPostRequest(LicenseServer + "/rd/garnotro4/reg/nl.php", passphraseType, null, 30000);
            if (response.Item1)
            {
                return new Tuple<int, string>(response.Item2, null);
            }
            JObject o = response.Item3;
            int ret = response.Item2;
            // Known refusal and error codes are passed through without license data.
            switch (ret)
            {
                case OL_ERR_SERVER:
                case OL_ERR_INVALID_REQUEST:
                case OL_ERR_CONNECT:
                case OL_ERR_UNKNOWN:
                case NL_REG_USER:
                case NL_REG_USER_DEACTIVATED:
                case NL_TRIAL_EXPIRED:
                    return new Tuple<int, string>(ret, null);

                default:
                    break;
            }


            DateTime newLicRemainingIn;
            // Any other code, including unlisted ones such as NL_TRIAL_ERR_BAD_SN or codes from
            // other groups, becomes OL_ERR_UNKNOWN. Only NL_TRIAL_NEW continues.
            if (ret == NL_TRIAL_NEW)
            {
                // Expiry is 14 days from now in UTC, so GetTrialDaysLeft reads 14 right after
                // creation.
                newLicRemainingIn = DateTime.UtcNow.AddDays(LicUtils.LIC_TrialLicenseDays);
            }
            else
            {
                return new Tuple<int, string>(OL_ERR_UNKNOWN, null);
            }

            /* Get key from response */
            string key;
            try
            {
                key = o["key"].ToString();
            }
            catch (Exception)
            {
                return new Tuple<int, string>(OL_ERR_JSON_FORMAT, null);
            }

            // The key is upper-cased because ValidateTrialKey compares hash characters
            // case-sensitively; EncryptTrialLicense upper-cases it again when storing.
            if (string.IsNullOrWhiteSpace(key) || LicUtils.ValidateTrialKey(key.ToUpper()) != 10)
            {
                return new Tuple<int, string>(NL_TRIAL_ERR_BAD_SN, null);
            }

            string newLicenseData = LicUtils.EncryptTrialLicense(key, newLicRemainingIn);
            // On success the caller gets NL_TRIAL_NEW and encrypted trial data, which it can store
            // with LicUtils.SaveLicenseFile.
            return new Tuple<int, string>(ret, newLicenseData);


        }

        /* Check what's going on with a trial license */
        public async static Task<int> CheckTrialLicense()
        {
            PassphraseType passphraseType = PassphraseType.CheckTrial;
            Tuple<bool, int, JObject> response = await doAsyncPostRequest(LicenseServer + "/rd/garnotro4/reg/ct.php", passphraseType, null, 10000);
            // Returns either a local OL_ERR code or the server's CT code; the value ranges tell
            // them apart.
            return response.Item2;
        }


        /* Activate a reg license using a key */
        public async static Task<int> ActivateRegLicense(string key)
        {
            PassphraseType passphraseType = PassphraseType.ActivateLicense;
            // The key is sent as given, without normalising dashes or case.
            Tuple<bool, int, JObject> response = await doAsyncPostRequest(LicenseServer + "/rd/garnotro4/reg/al.php", passphraseType, key, 30000);
            return response.Item2;
        }

        /* Check the current license data from a reg license */
        public async static Task<int> CheckRegLicense(string licData)
        {
            PassphraseType passphraseType = PassphraseType.CheckActivation;
            // The stored key is sent in dashed form; an unreadable record sends no key.
            string key = LicUtils.GetRegKeyWithDashes(licData);
            Tuple<bool, int, JObject> response = await doAsyncPostRequest(LicenseServer + "/rd/garnotro4/reg/ca.php", passphraseType, key, 10000);
            return response.Item2;
        }

        /* Deactivate a reg license */
        public async static Task<int> DeactivateRegLicense(string licData)
        {
            PassphraseType passphraseType = PassphraseType.DeactivateLicense;
            string key = LicUtils.GetRegKeyWithDashes(licData);
            Tuple<bool, int, JObject> response = await doAsyncPostRequest(LicenseServer + "/rd/garnotro4/reg/da.php", passphraseType, key, 30000);
            return response.Item2;
        }


        /// <summary>
        /// Selects the pair of fixed passphrases for a request: the one sent, and the one the
        /// reply's "c" must carry. Each public method uses one member.
        /// </summary>
        public enum PassphraseType
        {
            NoLicense,
            CheckTrial,
            ActivateLicense,
            CheckActivation,
            DeactivateLicense
        }
        /// <summary>
        /// Values outside the enum give empty text, which is still sent and hashed.
        /// </summary>
        private static string getPassphrase(PassphraseType passphraseType)
        {
            switch (passphraseType)
            {
                case PassphraseType.NoLicense:
                    return "PASSPHRASE_NO_LICENSE_PLACEHOLDER";
                case PassphraseType.CheckTrial:
                    return "PASSPHRASE_CHECK_TRIAL_PLACEHOLDER";
                case PassphraseType.ActivateLicense:
                    return "PASSPHRASE_ACTIVATE_LICENSE_PLACEHOLDER";
                case PassphraseType.CheckActivation:
                    return "PASSPHRASE_CHECK_ACTIVATION_PLACEHOLDER";
                case PassphraseType.DeactivateLicense:
                    return "PASSPHRASE_DEACTIVATE_LICENSE_PLACEHOLDER";
                default:
                    return "";
            }
        }
        /// <summary>
        /// Values outside the enum give empty text, which doAsyncPostRequest can never match
        /// because it rejects a blank "c".
        /// </summary>
        private static string getReturnPassphrase(PassphraseType passphraseType)
        {
            switch (passphraseType)
            {
                case PassphraseType.NoLicense:
                    return "RETURN_PASSPHRASE_NO_LICENSE_PLACEHOLDER";
                case PassphraseType.CheckTrial:
                    return "RETURN_PASSPHRASE_CHECK_TRIAL_PLACEHOLDER";
                case PassphraseType.ActivateLicense:
                    return "RETURN_PASSPHRASE_ACTIVATE_LICENSE_PLACEHOLDER";
                case PassphraseType.CheckActivation:
                    return "RETURN_PASSPHRASE_CHECK_ACTIVATION_PLACEHOLDER";
                case PassphraseType.DeactivateLicense:
                    return "RETURN_PASSPHRASE_DEACTIVATE_LICENSE_PLACEHOLDER";
                default:
                    return "";
            }
        }
    }
}
