/*
 * Catches unhandled exceptions from the Windows Forms UI thread and from the whole AppDomain,
 * shows them to the user in a help dialog, then posts a JSON crash report to a configurable
 * server. RegisterErrorHandlers wires both sources into HandleUnhandledException, which runs
 * ShowExceptionDetailsAsync; once the dialog closes, that method calls PostExceptionsToServer,
 * which builds the report through InnerReportedException.nameValues and sends it with
 * doPostRequest. The report includes the static fileOpens history, which AddFileOpen fills as
 * files are opened and GetFileOpensString reads. Every step swallows its own exceptions, so a
 * failure while reporting never raises a second unhandled exception.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

using garnotro.Data;
using garnotro.Helper;
using garnotro.Misc;

namespace garnotro.Util
{
    class ReportingUtils
    {
        /// <summary>
        /// Rolling history of the most recent file opens, capped at ten by AddFileOpen; it is read
        /// and written only inside the synchronized methods below.
        /// </summary>
        static List<FileOpen> fileOpens = new List<FileOpen>();

        /// <summary>The crash-report server's scheme and host (App.config ReportServer).</summary>
        static readonly string ReportServer = System.Configuration.ConfigurationManager.AppSettings["ReportServer"] ?? "https://rd.vendor.example";

        /// <summary>
        /// Always returns true. It should run before the first window is created, because Windows
        /// Forms rejects a change to the unhandled-exception mode after that.
        /// </summary>
        public static bool RegisterErrorHandlers()
        {
            bool success = true;
            // CatchException sends UI-thread exceptions to ThreadException instead of letting them
            // end the process; exceptions on other threads still reach the AppDomain handler.
            System.Windows.Forms.Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
            System.Windows.Forms.Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs args)
            {
                HandleUnhandledException(args.Exception);
            };
            System.AppDomain.CurrentDomain.UnhandledException += delegate (object sender, System.UnhandledExceptionEventArgs args)
            {
                // ExceptionObject need not be an Exception, so e may be null here; the dialog then
                // shows empty details and the report dictionary comes back null.
                HandleUnhandledException(args.ExceptionObject as System.Exception);
            };

            return success;
        }

        static void HandleUnhandledException(System.Exception e)
        {
            try
            {
                // Not awaited, but nothing before the post yields, so this call returns only after
                // the dialog is closed and the post has finished.
                ShowExceptionDetailsAsync(e);
            }
            catch (Exception)
            {}
        }
        static void test_throwException()
        {
            throw new System.Exception("test main thread exception");
        }
        static void test_throwthreadException()
        {
            System.Threading.Thread t = new System.Threading.Thread(delegate()
            {
                throw new System.Exception("test non main thread thrown exception.");
            });
            t.Start();
        }

        static async Task ShowExceptionDetailsAsync(Exception e, string title = null, string msg = null)
        {
            try
            {
                string errorMsg = garnotro.Resources.strings.UnhandledExceptionErrorMsg;
                string needHelpMsg = garnotro.Resources.strings.UnhandledExceptionErrorMsgNeedHelp;

                StringBuilder stringBuilder = new StringBuilder(e?.ToString());
                // Caps the details at 1536 characters: a 2000-character exception text keeps its
                // first 1533 characters plus "...", which is 1536 in total. Text of 1536
                // characters or fewer is kept whole.
                string exceptionDetails = stringBuilder?.Length > 1536 ? (stringBuilder.ToString().Substring(0, 1533) + "...") : (stringBuilder != null) ? stringBuilder.ToString() : null;

                OkHelpDialog frm = new OkHelpDialog(garnotro.Resources.strings.Error, errorMsg + System.Environment.NewLine + System.Environment.NewLine + exceptionDetails, needHelpMsg, garnotro.Helper.UrlHelper.GetTrackingUrl("https://vendor.example/rd/garnotro4/links.php?l=support_error"), false, false, true);
                // Modal, so the report is posted only after the user closes the dialog.
                frm.ShowDialog();
            }
            catch (Exception)
            {}
            finally
            {
                // Runs in finally, so the report is sent even if building or showing the dialog
                // throws.
                try
                {
                    await PostExceptionsToServer(e);
                }
                catch (Exception)
                { }
            }
        }
        /// <summary>
        /// Returns false only when doPostRequest returns an empty string, which happens when the
        /// request throws or the response has an empty reason phrase.
        /// </summary>
        public static async Task<bool> PostExceptionsToServer(Exception ex)
        {
            InnerReportedException reportedException = new InnerReportedException(ex);
            string result = doPostRequest(ReportServer + "/garnotro4/ex", reportedException, 3000);
            if (result == string.Empty)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Blocks on .Result, so the caller waits until the server responds or the timeout elapses;
        /// any exception leaves the initial empty string as the result.
        /// </summary>
        static string doPostRequest(string url, InnerReportedException reportedException, int timeoutMs)
        {
            string returnVal = string.Empty;
            try
            {
                using (System.Net.Http.HttpClient httpClient = new System.Net.Http.HttpClient())
                {
                    string jsonString = JsonConvert.SerializeObject(reportedException.nameValues);
                    System.Net.Http.StringContent content = new System.Net.Http.StringContent(jsonString, System.Text.Encoding.UTF8, "application/json");

                    httpClient.Timeout = TimeSpan.FromMilliseconds(timeoutMs);

                    System.Net.Http.HttpResponseMessage message = httpClient.PostAsync(url, content)?.Result;

                    // Only the reason phrase is returned, and the status code is not checked.
                    returnVal = message?.ReasonPhrase;
                }
            }
            catch (Exception)
            { }

            return returnVal;
        }


        class InnerReportedException
        {
            System.Exception m_Ex;

            public InnerReportedException(System.Exception ex)
            {
                m_Ex = ex;
            }

            /// <summary>
            /// Builds the report fresh on every read. Recent-document errors only leave "rd" empty,
            /// but any other failure, such as a null exception, makes the whole property return
            /// null.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> nameValues
            {
                get
                {
                    string recentDocsString = "";
                    try
                    {
                        System.Collections.Generic.List<string> recentdocs = garnotro.Helper.RecentDocumentsHelper.GetRecentDocuments();
                        if (recentdocs == null || recentdocs.Count == 0)
                        {
                            // Falls back to the stored list when the in-memory list is missing or
                            // empty.
                            recentdocs = garnotro.Helper.RecentDocumentsHelper.LoadRecentDocuments();
                        }
                        recentDocsString = ReportingUtils.GetRecentDocumentsString(recentdocs);
                    }
                    catch (System.Exception)
                    {
                    }

                    try
                    {
                        Tuple<string, string> appSourceAndAffiliateID = AppSourceHelper.GetAppSourceAndAffiliate();

                        // Total and available physical memory go to mpt and mpa, total and available virtual to mvt and mva.
                        Tuple<UInt64, UInt64, UInt64, UInt64> memoryInfo = AppUtils.ComputerMemoryInfo;
                        return new Dictionary<string, string>
                        {
                            {"time", AppUtils.TimeStampNow},
                            {"fv", AppUtils.GetAppVersion()},
                            {"ft", AppUtils.GARNOTROBuildType},
							{"fs", appSourceAndAffiliateID.Item1},
                            {"lng", CultureUtils.GetCurrentCultureCode()},
                            {"wv", AppUtils.GetOSVersion()},
							{"arch", AppUtils.WindowsArchitecture },
							{"wa", AppUtils.WindowsArchitecture3264 },
							{"dn", AppUtils.DotNetVersion },
							{"mpt", Convert.ToString(memoryInfo.Item1) },
							{ "mpa", Convert.ToString(memoryInfo.Item2) },
							{ "mva", Convert.ToString(memoryInfo.Item4) },
							{ "mvt", Convert.ToString(memoryInfo.Item3) },
							{"fo", GetFileOpensString()},
							{"rd", recentDocsString},
                            {"ex", m_Ex.GetType().ToString() + ": " + m_Ex.Message},
							{"trace", m_Ex.StackTrace}
                        };
                    }
                    catch (System.Exception)
                    {
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Synchronized on a static method locks on the type, so adding and formatting file opens
        /// never overlap.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public static void AddFileOpen(string filePath, FileType fileType)
        {
            try
            {
                fileOpens.Add(new FileOpen(filePath, fileType, FileUtils.GetFileSizeInBytes(filePath)));
                // After the eleventh add the oldest entry is dropped, so at most the last ten
                // opens are kept.
                if (fileOpens.Count > 10)
                {
                    fileOpens.RemoveAt(0);
                }
            }
            catch (Exception)
            { }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        static string GetFileOpensString()
        {
            StringBuilder sb = new StringBuilder("");
            try
            {
                int count = 0;
                foreach (FileOpen fileOpen in fileOpens)
                {
                    if (count > 0)
                    {
                        sb.Append(",");
                    }

                    // Each open becomes "[ext,typeExt,size]", and entries are joined by commas
                    // with no outer brackets. The type's extension is listed next to the actual
                    // file extension so that the two can be compared.
                    sb.AppendFormat("[{0},{1},{2}]", FileUtils.GetFileExtensionWithoutDot(fileOpen.FilePath) ?? "", fileOpen.FileType.Extension, fileOpen.SizeBytes);

                    count++;
                }

                return sb.ToString();
            }
            catch (Exception)
            { }

            return "";
        }

        /// <summary>
        /// Reports only the file extension of each path, joined by commas, so no full paths are
        /// sent. A null list gives "".
        /// </summary>
        static string GetRecentDocumentsString(System.Collections.Generic.List<string> recentDocuments)
        {
            StringBuilder sb = new StringBuilder("");
            try
            {
                if (recentDocuments != null)
                {
                    int count = 0;
                    foreach (string recentDocument in recentDocuments)
                    {
                        if (count > 0)
                        {
                            sb.Append(",");
                        }
                        sb.Append(FileUtils.GetFileExtensionWithoutDot(recentDocument));

                        count++;
                    }

                    return sb.ToString();
                }
            }
            catch (Exception)
            { }

            return "";
        }

        class FileOpen
        {
            public string FilePath { get; }

            public FileType FileType { get; }

            public long SizeBytes { get; }

            /// <summary>
            /// A null path is stored as "" and a null type as FileType.unknown, so the formatting
            /// code never has to handle null for these fields.
            /// </summary>
            public FileOpen(string filePath, FileType fileType, long sizeBytes)
            {
                FilePath = filePath ?? "";
                FileType = fileType ?? FileType.unknown;
                SizeBytes = sizeBytes;
            }
        }
    }
}
