/*
 * Reports facts about the running program and its host for display or diagnostics: version strings
 * read from the executing assembly's file version resource, Windows version and architecture
 * checks, the .NET runtime description, a UTC timestamp and memory sizes. Every member is static
 * and independent of the others, so callers may use them in any order. Several members catch
 * exceptions and return a fallback such as an empty string, "unknown" or zeros instead of
 * throwing.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;
using System.Runtime.InteropServices;

namespace garnotro
{
    namespace Util
    {
        public class AppUtils
        {
            /// <summary>
            /// Reads the file version's major part, while GetAppVersion and GetPrintableAppVersion
            /// read the product version, so the results can differ when the resource sets the two
            /// apart.
            /// </summary>
            public static int GetMajorAppVersion()
            {
                return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileMajorPart;
            }

            public static string GetAppVersion()
            {
                return FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).ProductVersion;
            }

            public static string GetPrintableAppVersion()
            {
                var fileVersion = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
                var result = fileVersion.ProductMajorPart + "." + fileVersion.ProductMinorPart;
                if (fileVersion.ProductBuildPart != 0)
                {
                    result += "." + fileVersion.ProductBuildPart;
                }

                return result;
            }

            public static string GetPrintableVersion(Version version)
            {
                var result = version.Major + "." + version.Minor;
                if (version.Build != 0)
                {
                    result += "." + version.Build;
                }

                return result;
            }

            public static string GetPrintableVersionFromString(string version)
            {
                var result = version;
                try
                {
                    Version.TryParse(version, out Version v);
                    result = GetPrintableVersion(v);
                }
                catch (Exception) { }
                return result;
            }

            /// <summary>
            /// True only when the major version is at most 6 and the minor version is below 2: 6.1
            /// gives true, while 6.2 and 10.0 give false.
            /// </summary>
            public static bool IsWindows7OrEarlier()
            {
                return (Environment.OSVersion.Version.Major <= 6) && (Environment.OSVersion.Version.Minor < 2);
            }

            /// <summary>
            /// Formats all four parts as major.minor.build.revision, and returns an empty string if
            /// reading the version throws.
            /// </summary>
            public static string GetOSVersion()
            {
                string result = "";
                try
                {
                    var ver = Environment.OSVersion.Version;
                    result = ver.Major + "." + ver.Minor + "." + ver.Build + "." + ver.Revision;
                }
                catch (Exception ex)
                {
                }
                return result;
            }

            /// <summary>
            /// Both the major version and the build number must meet their thresholds, so a version
            /// 10.0 with a lower build gives false.
            /// </summary>
            public static bool IsWindows10Build1809OrLater()
            {
                return (Environment.OSVersion.Version.Major >= 10) &&
                     (Environment.OSVersion.Version.Build >= 17763);
            }

            /// <summary>
            /// Maps the OS architecture to a lowercase label; any value other than the four listed,
            /// or an exception, leaves "unknown".
            /// </summary>
            public static string WindowsArchitecture
            {
                get
                {
                    string result = "unknown";
                    try
                    {
                        switch (RuntimeInformation.OSArchitecture)
                        {
                            case Architecture.X86:
                                result = "x86";
                                break;
                            case Architecture.X64:
                                result = "x64";
                                break;
                            case Architecture.Arm:
                                result = "arm";
                                break;
                            case Architecture.Arm64:
                                result = "arm64";
                                break;
                        }
                    }
                    catch (Exception ex) { }
                    return result;
                }
            }

            public static string WindowsArchitecture3264
            {
                get
                {
                    try
                    {
                        return (Environment.Is64BitOperatingSystem) ? "64" : "32";
                    }
                    catch (Exception ex)
                    {
                        return "unknown";
                    }
                }
            }

            public static string GARNOTROBuildType
            {
                get
                {
                    return "web";
                }
            }

            public static string TimeStampNow
            {
                get
                {
                    return DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }

            public static string DotNetVersion
            {
                get
                {
                    try
                    {
                        return RuntimeInformation.FrameworkDescription;
                    }
                    catch (Exception) { }
                    return "";
                }
            }

            /// <summary>
            /// The order is total physical, available physical, total virtual and available
            /// virtual, all in bytes. A fresh ComputerInfo is created on each read, so the values
            /// are current, and any failure yields four zeros.
            /// </summary>
            public static Tuple<ulong, ulong, ulong, ulong> ComputerMemoryInfo
            {
                get
                {
                    try
                    {
                        ComputerInfo ci = new ComputerInfo();
                        return new Tuple<ulong, ulong, ulong, ulong>(ci.TotalPhysicalMemory, ci.AvailablePhysicalMemory, ci.TotalVirtualMemory, ci.AvailableVirtualMemory);
                    }
                    catch (Exception) { }
                    return new Tuple<ulong, ulong, ulong, ulong>(0, 0, 0, 0);
                }
            }
        }
    }
}
