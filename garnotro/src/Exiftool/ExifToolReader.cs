/*
 * Runs the exiftool command-line program on one file and turns its short-format output into a
 * group titled ExifTool, with one item per "Tag: value" line.
 */
using System;
using System.Diagnostics;
using System.Text;
using garnotro.Data;

namespace garnotro.Exiftool
{
    /// <summary>
    /// Reads a file's metadata with exiftool (Debian's libimage-exiftool-perl).
    /// </summary>
    public static class ExifToolReader
    {
        /// <summary>The "Tag: value" pairs exiftool prints, as a group; null when exiftool can't run or finds nothing.</summary>
        public static FileInfoGroup Read(string filePath)
        {
            try
            {
                // -S prints short tag names and -q suppresses informational messages, so stdout
                // carries only "Name: value" lines. Quotes in the path are backslash-escaped.
                var start = new ProcessStartInfo("exiftool", "-S -q \"" + filePath.Replace("\"", "\\\"") + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true,
                    StandardOutputEncoding = Encoding.UTF8,
                };
                using (var process = Process.Start(start))
                {
                    // Reading stdout to the end before WaitForExit keeps the process from blocking
                    // on a full output pipe.
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();
                    var group = new FileInfoGroup("ExifTool");
                    foreach (string line in output.Split('\n'))
                    {
                        // Splits at the first ": ", so "Comment: a: b" gives the label Comment and
                        // the value "a: b". Lines without a label are skipped, and the \r of CRLF
                        // output is trimmed.
                        int colon = line.IndexOf(": ", StringComparison.Ordinal);
                        if (colon > 0)
                            group.AddItem(line.Substring(0, colon), line.Substring(colon + 2).TrimEnd('\r'));
                    }
                    return group.Items.Count > 0 ? group : null;
                }
            }
            catch (Exception)
            {
                // Any failure, including exiftool not being installed, yields null just as an
                // empty result does.
                return null;
            }
        }
    }
}
