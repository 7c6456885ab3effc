/*
 * Builds, encrypts, decrypts and checks two kinds of local license records, a trial record and a
 * registered record, and reads and writes them as one file under the public known folder. A trial
 * record is a fixed pad, a 25-character key and a 15-character expiry date. A registered record is
 * a different pad, a 15-character last-verified date, a one-character activation flag and the
 * 25-character key. Both are encrypted with Rijndael using a passphrase that begins with this
 * machine's MachineGuid, so a record written on one machine is decrypted with a different
 * passphrase elsewhere. Each accessor decrypts the whole record again, checks its length and
 * slices it at fixed offsets, returning empty text on failure.
 */
using garnotro.Util;
using Microsoft.Win32;
using System;
using System.CodeDom;
using System.Globalization;
using System.Linq;
using System.Security.Policy;
using System.Text;

namespace garnotro.Lic
{
    /// <summary>
    /// Stateless helpers; every member is static, and each call recomputes pads, fingerprints and
    /// decryptions from scratch.
    /// </summary>
    internal class LicUtils
    {
        /// <summary>
        /// This format has 15 characters. It is used both to write dates and as the fixed width of
        /// the date slice in both record layouts.
        /// </summary>
        private const string LIC_DateFormat = "yyyy-MM-dd-HHmm";
        /// <summary>
        /// Single-character flag stored after the date in a registered record; GetRegActivatedState
        /// maps it to LicActivatedState.Activated.
        /// </summary>
        private const string LIC_ActivatedLicString = "1";
        /// <summary>
        /// Flag written by EncryptRegLicense when deactivated is true; read back as
        /// LicActivatedState.Deactivated.
        /// </summary>
        private const string LIC_DeactivatedLicString = "2";
        /// <summary>
        /// Key length after dashes are removed; five groups of five, as rebuilt by
        /// GetRegKeyWithDashes.
        /// </summary>
        public const int LIC_LicenseStringLength = 25;
        /// <summary>
        /// Trial length that GetNewTrialLicense adds to the current UTC time. The key validators
        /// also use it as the character index 14 within a key.
        /// </summary>
        public const int LIC_TrialLicenseDays = 14;




        /// <summary>
        /// Parses with the record's own date format, so the input must be exactly 15 characters.
        /// </summary>
        private static Tuple<bool, DateTime> ParseLicenseDate(string dateStr)
        {
            return ParseLicenseDate(dateStr, LIC_DateFormat);
        }
        public static Tuple<bool, DateTime> ParseLicenseDate(string dateStr, string dateFormat)
        {
            // Rejects null, blank or wrong-length input before parsing. A 14-character string
            // fails here and yields (false, today) without reaching ParseExact.
            if (string.IsNullOrWhiteSpace(dateStr) || dateStr.Length != dateFormat.Length)
            {
                return new Tuple<bool, DateTime>(false, DateTime.Today);
            }
            DateTime remainingDt;
            try
            {
                // Invariant culture keeps parsing independent of the user's locale, matching the
                // invariant formatting in the Encrypt methods.
                remainingDt = DateTime.ParseExact(dateStr, dateFormat, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                // Every failure returns today's date with false, so callers must check Item1
                // before trusting Item2.
                return new Tuple<bool, DateTime>(false, DateTime.Today);
            }

            return new Tuple<bool, DateTime>(true, remainingDt);
        }

        public static string GetLicenseDir()
        {
            // The directory is not created here; SaveLicenseFile fails if it does not exist.
            return KnownFolderUtils.GetFolderFromKnownFolderGUID(KnownFolderUtils.Public) + "\\File Viewer Plus";
        }
        public static string GetLicensePath()
        {
            return GetLicenseDir() + "\\garnotro4.lic";
        }
        public static bool LicenseFileExists()
        {
            return FileUtils.FileExists(GetLicensePath());
        }
        /// <summary>
        /// Returns empty text for any read failure, including a missing file, so callers cannot
        /// tell a missing file from an empty one.
        /// </summary>
        public static string LoadLicenseFileData()
        {
            string licData = "";
            try
            {
                licData = System.IO.File.ReadAllText(GetLicensePath(), Encoding.UTF8);
            }
            catch (System.Exception)
            {
                return "";
            }

            return licData;
        }

        public static bool SaveLicenseFile(string licData)
        {
            try
            {
                // File.WriteAllText overwrites an existing file but does not create the directory,
                // so a missing directory ends in the catch and returns false.
                System.IO.File.WriteAllText(GetLicensePath(), licData, Encoding.UTF8);
            }
            catch (System.Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads MachineGuid from the 64-bit view of HKLM, so a 32-bit process still sees the same
        /// value. It is the first part of every encryption passphrase and is also sent to the
        /// server.
        /// </summary>
        public static string GetMachineFingerprint()
        {
            string fingerPrint = null;
            try
            {
                RegistryKey rk = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                RegistryKey key = rk.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography");
                // Any failure here, such as a missing key making key null, is swallowed by the
                // catch and leaves fingerPrint null.
                fingerPrint = (string)key.GetValue("MachineGuid");
            }
            catch (System.Exception)
            {
            }

            if (fingerPrint == null)
            {
                // Never returns null; on failure the passphrase becomes just the fixed key text.
                fingerPrint = "";
            }
            return fingerPrint;
        }




        private static string GetTrialKeyGenPrefix()
        {
            return "TRIAL_KEYGEN_PREFIX_PLACEHOLDER";
        }
        /// <summary>
        /// Reverses UTF-16 code units, which suits the ASCII fragments used to assemble the pads
        /// and the dummy key.
        /// </summary>
        public static string ReverseString(string s)
        {
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }
        /// <summary>
        /// The trial pad opens every decrypted trial record. ValidateTrialLicense compares it to
        /// tell a trial record from a registered one or from garbage.
        /// </summary>
        private static string GetTrialKeyPad()
        {
            return ReverseString("s6!T") + ReverseString("GSg5") + ReverseString("7ZAYHU") + ReverseString("pO0!");
        }
        private static string GetTrialEncryptKey()
        {
            return "TRIAL_ENCRYPT_KEY_PLACEHOLDER";
        }
        private static string GetTrialEncryptKeySalt()
        {
            return "TRIAL_ENCRYPT_SALT_PLACEHOLDER";
        }
        private static string GetTrialEncryptKeyInitVector()
        {
            return "TRIAL_IV_PLCHLDR";
        }
        /// <summary>
        /// The key sits right after the pad: characters [pad.Length, pad.Length + 25). It is
        /// returned without dashes and in upper case, as EncryptTrialLicense stored it.
        /// </summary>
        private static string GetTrialKey(string licData)
        {
            string code = DecryptTrialLicense(licData);
            if (string.IsNullOrWhiteSpace(code))
            {
                return "";
            }
            return code.Substring(GetTrialKeyPad().Length, LIC_LicenseStringLength);
        }
        /// <summary>
        /// The expiry date follows the key, at offset pad.Length + 25, and is 15 characters long.
        /// </summary>
        private static string GetTrialExpiryDateString(string licData)
        {
            string code = DecryptTrialLicense(licData);
            if (string.IsNullOrWhiteSpace(code))
            {
                return "";
            }
            return code.Substring(GetTrialKeyPad().Length + LIC_LicenseStringLength, LIC_DateFormat.Length);
        }
        /// <summary>
        /// The passphrase is the machine fingerprint plus the trial key text. The salt, hash name,
        /// iteration count, IV and key size must match EncryptTrialLicense exactly.
        /// </summary>
        public static string DecryptTrialLicense(string licData)
        {
            string decrypted = null;
            try
            {
                decrypted = Rijndael.Decrypt(licData,
                                                    GetMachineFingerprint() + GetTrialEncryptKey(),
                                                    GetTrialEncryptKeySalt(),
                                                    "SHA1",
                                                    2,
                                                    GetTrialEncryptKeyInitVector(),
                                                    256);
            }
            catch (Exception e)
            {
            }
            // Decryption errors are swallowed above, so an exception, a wrong machine or a record
            // of the other type all end here as empty text. The length check guarantees that later
            // Substring calls stay in range.
            if (string.IsNullOrWhiteSpace(decrypted) ||
                decrypted.Length != GetTrialKeyPad().Length + LIC_LicenseStringLength + LIC_DateFormat.Length)
            {
                return "";
            }

            return decrypted;

        }
        /// <summary>
        /// After dash removal this key is 25 characters, so records built from it pass
        /// DecryptTrialLicense's length check. IsDummyTrialLicense recognizes it by comparison.
        /// </summary>
        private static string GetDummyTrialLicenseKey()
        {
            return ReverseString("123") + ReverseString("1234-12") + ReverseString("12345-6") + ReverseString("1234-") + ReverseString("12345-6");
        }
        /// <summary>
        /// Picks a whole minute from start up to, but not including, the end of the fixed range,
        /// because Random.Next's upper bound is exclusive. The result is always far in the past, so
        /// GetTrialDaysLeft reports a negative count.
        /// </summary>
        private static DateTime GetRandomExpiredDate()
        {
            Random random = new Random();
            DateTime start = new DateTime(1901, 1, 1);
            TimeSpan range = new DateTime(1951, 1, 1) - start;
            TimeSpan randTimeSpan = new TimeSpan(0, random.Next(0, (int)range.TotalMinutes), 0);
            return start + randTimeSpan;
        }
        /// <summary>
        /// Returns the first pad.Length characters of the decrypted record, or empty text when
        /// decryption fails.
        /// </summary>
        private static string GetTrialKeyPadFromLicense(string licData)
        {
            string code = DecryptTrialLicense(licData);
            if (string.IsNullOrWhiteSpace(code))
            {
                return "";
            }
            return code.Substring(0, GetTrialKeyPad().Length);
        }
        /// <summary>
        /// Checks structure only: the pad must match, the date must parse and the key must pass
        /// ValidateTrialKey. Expiry is not checked here; GetTrialDaysLeft reports that. Each step
        /// decrypts the record again.
        /// </summary>
        public static bool ValidateTrialLicense(string licData)
        {
            string fileKeyPad = GetTrialKeyPadFromLicense(licData);
            if (!GetTrialKeyPad().Equals(fileKeyPad))
            {
                return false;
            }
            if (!ParseLicenseDate(GetTrialExpiryDateString(licData)).Item1)
            {
                return false;
            }
            return ValidateTrialKey(GetTrialKey(licData)) == 10;
        }
        /// <summary>
        /// Returns 0 for a malformed or wrong-version key, 20 when only the check code at positions
        /// 22-24 fails, and 10 when every check passes. Dashes are ignored, so grouping does not
        /// matter.
        /// </summary>
        public static int ValidateTrialKey(string key)
        {
            int invalidKey = 0;
            int invalidVerificationCode = 20;
            int validKey = 10;
            if (string.IsNullOrWhiteSpace(key))
            {
                return invalidKey;
            }
            string regKey = key.Replace("-", "");
            if (regKey.Length != LIC_LicenseStringLength)
            {
                return invalidKey;
            }
            // Only the version prefix is compared case-insensitively. The hash comparisons below
            // are case-sensitive against upper-cased hash text, so lower-case keys fail them.
            string regKeyVersion = regKey.Substring(0, 2).ToUpper();
            if (!"FT".Equals(regKeyVersion))
            {
                return invalidKey;
            }
            // key1 holds characters 2 to 11 of the undashed key. The four two-character checks
            // below hash parts of it and compare the results with key positions 12, 14, 16 and 18.
            string key1 = regKey.Substring(0 + 2, 10);
            // The check code is three characters taken from offset 12 of the hash of the secret
            // prefix plus the first 22 key characters, upper-cased.
            string LTVfunc2 = HashUtils.SHA1(GetTrialKeyGenPrefix() + regKey.Substring(0, 22)).Substring(12, 3).ToUpper();
            if (!regKey.Substring(22, 3).Equals(LTVfunc2))
            {
                return invalidVerificationCode;
            }
            if (!HashUtils.SHA1(key1.Substring(1, 6)).Substring(9, 2).ToUpper().Equals(regKey.Substring(12, 2)))
            {
                return invalidKey;
            }
            // LIC_TrialLicenseDays serves here only as the index 14 into the key.
            if (!HashUtils.SHA1(key1.Substring(5, 4)).Substring(4, 2).ToUpper().Equals(regKey.Substring(LIC_TrialLicenseDays, 2)))
            {
                return invalidKey;
            }
            if (!HashUtils.SHA1(key1.Substring(0, 7)).Substring(12, 2).ToUpper().Equals(regKey.Substring(16, 2)))
            {
                return invalidKey;
            }
            if (!HashUtils.SHA1(key1.Substring(3, 6)).Substring(6, 2).ToUpper().Equals(regKey.Substring(18, 2)))
            {
                return invalidKey;
            }
            return validKey;
        }
        /// <summary>
        /// The payload is pad, then the undashed upper-case key, then the date formatted with the
        /// invariant culture. The key must be 25 characters once dashes are removed, or
        /// DecryptTrialLicense will reject the result.
        /// </summary>
        public static string EncryptTrialLicense(string key, DateTime expiryDate)
        {
            string machineFingerprint = GetMachineFingerprint();
            string strExpirationDate = expiryDate.ToString(LIC_DateFormat, CultureInfo.InvariantCulture);
            string regKey = key.Replace("-", "").ToUpper();
            return Rijndael.Encrypt(GetTrialKeyPad() + regKey + strExpirationDate,
                                                machineFingerprint + GetTrialEncryptKey(),
                                                GetTrialEncryptKeySalt(),
                                                "SHA1",
                                                2,
                                                GetTrialEncryptKeyInitVector(),
                                                256);
        }
        /// <summary>
        /// Rounds away from zero around the expiry moment. For example, 2.3 days left gives 3, 0.1
        /// gives 1 and -0.5 gives -1. A record that cannot be read, or whose date fails to parse,
        /// gives 0.
        /// </summary>
        public static int GetTrialDaysLeft(string licData)
        {
            string licenseDateString = GetTrialExpiryDateString(licData);
            if (string.IsNullOrWhiteSpace(licenseDateString))
            {
                return 0;
            }
            Tuple<bool, DateTime> result = ParseLicenseDate(licenseDateString);
            if (!result.Item1)
            {
                return 0;
            }
            // The stored date is compared with UTC now; GetNewTrialLicense writes the expiry from
            // UTC as well.
            DateTime now = DateTime.UtcNow;
            double totalDaysRemaining = (result.Item2 - now).TotalDays;
            if (totalDaysRemaining > 0)
            {
                return (int)Math.Ceiling(totalDaysRemaining);
            }
            return (int)Math.Floor(totalDaysRemaining);
        }
        /// <summary>
        /// Keeps the key but writes a random past expiry. If the input does not decrypt, the key is
        /// empty, and the new record will fail the length check when read.
        /// </summary>
        public static string ExpireTrialForLicense(string validTrialLicData)
        {
            return EncryptTrialLicense(GetTrialKey(validTrialLicData), GetRandomExpiredDate());
        }
        public static string GetDummyExpiredTrialLicense()
        {
            return EncryptTrialLicense(GetDummyTrialLicenseKey(), GetRandomExpiredDate());
        }
        /// <summary>
        /// Compares the stored undashed key with the dummy key; an unreadable record gives empty
        /// text and therefore false.
        /// </summary>
        public static bool IsDummyTrialLicense(string licData)
        {
            string code = GetTrialKey(licData);
            code = code.Replace("-", "");
            return GetDummyTrialLicenseKey().Replace("-", "").Equals(code);
        }




        private static string GetRegKeyGenPrefix()
        {
            return "REG_KEYGEN_PREFIX_PLACEHOLDER";
        }
        /// <summary>
        /// The registered pad differs from the trial pad, so each record type fails the other's pad
        /// check.
        /// </summary>
        private static string GetRegKeyPad()
        {
            return ReverseString("hC3n0") + ReverseString("!1R3Tpa") + ReverseString("3G@@") + ReverseString("sI53n");
        }
        private static string GetRegKeyPadFromLicense(string licData)
        {
            string code = DecryptRegLicense(licData);
            if (string.IsNullOrWhiteSpace(code))
            {
                return "";
            }
            return code.Substring(0, GetRegKeyPad().Length);
        }
        private static string GetRegEncryptKeyPass()
        {
            return "REG_ENCRYPT_KEY_PLACEHOLDER";
        }
        private static string GetRegEncryptKeySalt()
        {
            return "REG_ENCRYPT_SALT_PLACEHOLDER";
        }
        private static string GetRegEncryptKeyInitVector()
        {
            return "REG_IV_PLACEHLDR";
        }
        /// <summary>
        /// Same scheme as DecryptTrialLicense but with the registered passphrase, salt and IV. The
        /// expected length is pad + 15 date characters + 1 flag + 25 key characters.
        /// </summary>
        public static string DecryptRegLicense(string licData)
        {
            string decrypted = null;
            try
            {
                decrypted = Rijndael.Decrypt(licData,
                                                    GetMachineFingerprint() + GetRegEncryptKeyPass(),
                                                    GetRegEncryptKeySalt(),
                                                    "SHA1",
                                                    2,
                                                    GetRegEncryptKeyInitVector(),
                                                    256);
            }
            catch (Exception e)
            {
            }
            if (string.IsNullOrWhiteSpace(decrypted) ||
                decrypted.Length != GetRegKeyPad().Length + LIC_DateFormat.Length + 1 + LIC_LicenseStringLength)
            {
                return "";
            }

            return decrypted;
        }
        /// <summary>
        /// Checks the pad, that the last-verified date parses, and the key. It does not look at the
        /// activation flag; GetRegActivatedState reads that.
        /// </summary>
        public static bool ValidateRegLicense(string licData)
        {
            string fileKeyPad = GetRegKeyPadFromLicense(licData);
            if (!GetRegKeyPad().Equals(fileKeyPad))
            {
                return false;
            }
            if (!ParseLicenseDate(GetRegLastVerifiedDate(licData)).Item1)
            {
                return false;
            }
            return ValidateRegKey(GetRegKey(licData)) == 10;
        }
        /// <summary>
        /// Same result codes and layout as ValidateTrialKey, with version "F4", the registered
        /// prefix and different hash slices for positions 12, 14, 16 and 18.
        /// </summary>
        public static int ValidateRegKey(string key)
        {
            int invalidKey = 0;
            int invalidVerificationCode = 20;
            int validKey = 10;
            if (string.IsNullOrWhiteSpace(key))
            {
                return invalidKey;
            }
            string regKey = key.Replace("-", "");
            if (regKey.Length != LIC_LicenseStringLength)
            {
                return invalidKey;
            }
            string regKeyVersion = regKey.Substring(0, 2).ToUpper();
            if (!"F4".Equals(regKeyVersion))
            {
                return invalidKey;
            }
            string key1 = regKey.Substring(0 + 2, 10);
            string LTVfunc2 = HashUtils.SHA1(GetRegKeyGenPrefix() + regKey.Substring(0, 22)).Substring(12, 3).ToUpper();
            if (!regKey.Substring(22, 3).Equals(LTVfunc2))
            {
                return invalidVerificationCode;
            }
            if (!HashUtils.SHA1(key1.Substring(0, 5)).Substring(9, 2).ToUpper().Equals(regKey.Substring(12, 2)))
            {
                return invalidKey;
            }
            // Index 14 is used twice: once as the hash slice offset and once as the key position.
            if (!HashUtils.SHA1(key1.Substring(6, 3)).Substring(LIC_TrialLicenseDays, 2).ToUpper().Equals(regKey.Substring(LIC_TrialLicenseDays, 2)))
            {
                return invalidKey;
            }
            if (!HashUtils.SHA1(key1.Substring(3, 4)).Substring(13, 2).ToUpper().Equals(regKey.Substring(16, 2)))
            {
                return invalidKey;
            }
            if (!HashUtils.SHA1(key1.Substring(1, 7)).Substring(10, 2).ToUpper().Equals(regKey.Substring(18, 2)))
            {
                return invalidKey;
            }
            return validKey;
        }
        /// <summary>
        /// The layout is pad, date, flag, then the key, which is the reverse of the trial order
        /// where the key comes before the date. GetRegKey, GetRegLastVerifiedDate and
        /// GetRegActivatedState depend on these offsets.
        /// </summary>
        public static string EncryptRegLicense(string key, DateTime lastVerifiedDate, bool deactivated)
        {
            string strLicActivatedString;
            if (deactivated)
            {
                strLicActivatedString = LIC_DeactivatedLicString;
            }
            else
            {
                strLicActivatedString = LIC_ActivatedLicString;
            }

            string strDate = lastVerifiedDate.ToString(LIC_DateFormat, CultureInfo.InvariantCulture);
            key = key.Replace("-", "").ToUpper();
            return Rijndael.Encrypt(GetRegKeyPad() + strDate + strLicActivatedString + key,
                                                GetMachineFingerprint() + GetRegEncryptKeyPass(),
                                                GetRegEncryptKeySalt(),
                                                "SHA1",
                                                2,
                                                GetRegEncryptKeyInitVector(),
                                                256);
        }
        public static string GetRegKey(string licData)
        {
            string code = DecryptRegLicense(licData);
            if (string.IsNullOrWhiteSpace(code))
            {
                return "";
            }
            // The key starts after the pad, the 15 date characters and the one flag character.
            return code.Substring(GetRegKeyPad().Length + LIC_DateFormat.Length + 1, LIC_LicenseStringLength);

        }
        /// <summary>
        /// A 25-character key becomes five dash-separated groups of five, 29 characters in total.
        /// Empty text from an unreadable record is returned unchanged.
        /// </summary>
        public static string GetRegKeyWithDashes(string licData)
        {
            string key = GetRegKey(licData);
            if (key.Length == LIC_LicenseStringLength)
            {
                key = key.Substring(0, 5) + "-" + key.Substring(5, 5) + "-" + key.Substring(10, 5) + "-" + key.Substring(15, 5) + "-" + key.Substring(20, 5);
            }
            return key;
        }
        public static string GetRegLastVerifiedDate(string licData)
        {
            string code = DecryptRegLicense(licData);
            if (string.IsNullOrWhiteSpace(code))
            {
                return "";
            }
            return code.Substring(GetRegKeyPad().Length, LIC_DateFormat.Length);
        }
        /// <summary>
        /// InvalidState is also the default value, so an uninitialised field reads as invalid.
        /// </summary>
        public enum LicActivatedState
        {
            InvalidState,
            Activated,
            Deactivated
        }
        public static LicActivatedState GetRegActivatedState(string licData)
        {
            string code = DecryptRegLicense(licData);
            if (string.IsNullOrWhiteSpace(code))
            {
                return LicActivatedState.InvalidState;
            }
            // The flag is the single character right after the date; any value other than the two
            // known flags counts as invalid.
            string licActivatedString = code.Substring(GetRegKeyPad().Length + LIC_DateFormat.Length, 1);
            if ((LIC_ActivatedLicString.Equals(licActivatedString)))
            {
                return LicActivatedState.Activated;
            }
            if((LIC_DeactivatedLicString.Equals(licActivatedString)))
            {
                return LicActivatedState.Deactivated;
            }
            return LicActivatedState.InvalidState;
        }
        /// <summary>
        /// Re-encrypts the same key and last-verified date with the deactivated flag. If the date
        /// fails to parse, ParseLicenseDate's fallback puts today's date into the new record.
        /// </summary>
        public static string SetRegLicenseAsDeactivated(string licData)
        {
            string key = GetRegKey(licData);
            Tuple<bool, DateTime> result = ParseLicenseDate(GetRegLastVerifiedDate(licData));
            return EncryptRegLicense(key, result.Item2, true);
        }



        /// <summary>
        /// Checks only the "F3" prefix and the three-character check code, not the inner hash pairs
        /// used by ValidateRegKey. It returns the same 0, 20 and 10 codes.
        /// </summary>
        public static int ValidateGarnotro3RegKey(string key)
        {
            int invalidKey = 0;
            int invalidVerificationCode = 20;
            int validKey = 10;
            if (string.IsNullOrWhiteSpace(key))
            {
                return invalidKey;
            }
            string regKey = key.Replace("-", "");
            if (regKey.Length != LIC_LicenseStringLength)
            {
                return invalidKey;
            }
            string regKeyVersion = regKey.Substring(0, 2).ToUpper();
            if (!("F3".Equals(regKeyVersion)))
            {
                return invalidKey;
            }
            string LTVfunc2 = HashUtils.SHA1("GARNOTRO3_KEYGEN_PREFIX_PLACEHOLDER" + regKey.Substring(0, 22)).Substring(12, 3).ToUpper();
            if (!regKey.Substring(22, 3).Equals(LTVfunc2))
            {
                return invalidVerificationCode;
            }
            return validKey;
        }
        /// <summary>
        /// Same minimal check as ValidateGarnotro3RegKey, with prefix "FA" and its own hash prefix.
        /// </summary>
        public static int ValidateGarnotro2RegKey(string key)
        {
            int invalidKey = 0;
            int invalidVerificationCode = 20;
            int validKey = 10;
            if (string.IsNullOrWhiteSpace(key))
            {
                return invalidKey;
            }
            string regKey = key.Replace("-", "");
            if (regKey.Length != LIC_LicenseStringLength)
            {
                return invalidKey;
            }
            string regKeyVersion = regKey.Substring(0, 2).ToUpper();
            if (!("FA".Equals(regKeyVersion)))
            {
                return invalidKey;
            }
            string LTVfunc2 = HashUtils.SHA1("GARNOTRO2_KEYGEN_PREFIX_PLACEHOLDER" + regKey.Substring(0, 22)).Substring(12, 3).ToUpper();
            if (!regKey.Substring(22, 3).Equals(LTVfunc2))
            {
                return invalidVerificationCode;
            }
            return validKey;
        }
    }
}
