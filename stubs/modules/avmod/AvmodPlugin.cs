// Stand-in for the native audio/video conversion module (lib\avmod.dll, plug-in "AvmodPlugin"): Convert runs Debian's
// ffmpeg (found by SetLibPath in the given folder or on PATH) with the host's options, reports progress from ffmpeg's
// -progress output against the input's duration, and reports completion with ffmpeg's last error lines. Pause and
// Resume stop and continue the ffmpeg process (SIGSTOP/SIGCONT); CancelConversion ends it and removes the partial file.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using garnotro.Hydra;
using RemObjects.Hydra.CrossPlatform;

namespace avmod
{
    public class AvmodPlugin : IHYCrossPlatformPlugin, IAvmod
    {
        IAvmodHost host;
        string ffmpegPath, outputPath, lastError = "";
        Process process;
        bool paused, cancelled;

        public void SetHost(IAvmodHost avmodHost) => host = avmodHost;

        public bool SetLibPath(string libPath)
        {
            var folders = Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator);
            ffmpegPath = new[] { libPath.Replace('\\', Path.DirectorySeparatorChar) }.Concat(folders)
                .SelectMany(folder => new[] { "ffmpeg", "ffmpeg.exe" }.Select(name => Path.Combine(folder, name)))
                .FirstOrDefault(File.Exists);
            return ffmpegPath != null;
        }

        /// <summary>Starts the conversion: 0 when ffmpeg is running, otherwise an error code (see GetLastError).</summary>
        public int Convert(string inputPath, string outputPath, string ffmpegOptionsString)
        {
            if (IsConverting()) { lastError = "A conversion is running"; return 1; }
            if (ffmpegPath == null) { lastError = "ffmpeg not found"; return 2; }
            inputPath = inputPath.Replace('\\', Path.DirectorySeparatorChar);
            this.outputPath = outputPath = outputPath.Replace('\\', Path.DirectorySeparatorChar);
            var start = new ProcessStartInfo(ffmpegPath,
                $"-nostdin -y -hide_banner -nostats -i \"{inputPath}\" {ffmpegOptionsString} -progress pipe:1 \"{outputPath}\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true
            };
            try
            {
                process = Process.Start(start);
            }
            catch (Exception e)
            {
                lastError = e.Message;
                return 3;
            }
            paused = cancelled = false;
            lastError = "";
            var running = process;
            new Thread(() => Watch(running)) { IsBackground = true }.Start();
            return 0;
        }

        void Watch(Process running)
        {
            long duration = 0;
            int lastPercent = -1;
            var errorLines = new List<string>();
            running.ErrorDataReceived += (s, e) =>
            {
                if (string.IsNullOrWhiteSpace(e.Data)) return;
                lock (errorLines) errorLines.Add(e.Data.Trim());
                var match = Regex.Match(e.Data, @"^\s*Duration: (\d+):(\d+):(\d+(\.\d+)?)");
                if (match.Success && duration == 0)
                    duration = (long)((int.Parse(match.Groups[1].Value) * 3600 + int.Parse(match.Groups[2].Value) * 60
                        + double.Parse(match.Groups[3].Value, CultureInfo.InvariantCulture)) * 1000000);
            };
            running.BeginErrorReadLine();
            string line;
            while ((line = running.StandardOutput.ReadLine()) != null)
            {
                if (line.StartsWith("out_time_us=") && duration > 0 && long.TryParse(line.Substring(12), out long done))
                {
                    int percent = (int)Math.Max(0, Math.Min(99, done * 100 / duration));
                    if (percent != lastPercent && !cancelled) host?.OnConvertProgress(lastPercent = percent);
                }
            }
            running.WaitForExit();
            if (cancelled) return;
            if (running.ExitCode != 0)
            {
                List<string> tail;
                lock (errorLines) tail = errorLines.Where(l => l != "Conversion failed!").ToList();
                lastError = tail.Count > 0 ? string.Join(" ", tail.Skip(tail.Count - Math.Min(2, tail.Count))) : "ffmpeg exit code " + running.ExitCode;
                host?.OnConvertComplete(lastError);
                return;
            }
            host?.OnConvertProgress(100);
            host?.OnConvertComplete("");
        }

        public bool Pause()
        {
            if (!IsConverting() || paused) return false;
            return paused = Signal("STOP");
        }

        public bool Resume()
        {
            if (!IsConverting() || !paused) return false;
            paused = !Signal("CONT");
            return !paused;
        }

        public bool IsConverting()
        {
            var running = process;
            return running != null && !running.HasExited;
        }

        public int CancelConversion()
        {
            if (!IsConverting()) return 1;
            cancelled = true;
            if (paused) Resume();
            try
            {
                process.Kill();
                // The converting thread waits for the exit and its output; a second waiter races with it in Mono.
                for (int i = 0; i < 250 && !process.HasExited; i++)
                    Thread.Sleep(20);
            }
            catch (InvalidOperationException) { }
            if (File.Exists(outputPath)) File.Delete(outputPath);
            return 0;
        }

        public string GetLastError() => lastError;

        bool Signal(string signal)
        {
            using (var kill = Process.Start(new ProcessStartInfo("kill", $"-{signal} {process.Id}") { UseShellExecute = false, CreateNoWindow = true }))
            {
                kill.WaitForExit();
                return kill.ExitCode == 0;
            }
        }
    }
}
