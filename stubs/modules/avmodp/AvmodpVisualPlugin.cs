// Stand-in for the native audio/video player module (lib\avmodp.dll, plug-in "AvmodpVisualPlugin"). It reads a file's
// duration with ffprobe (Debian's ffmpeg; LoadAvLibs finds it in the given folder or on PATH) and runs a position
// clock through play, pause, resume, seek and stop, reporting OnPosition and OnPlayEnd from a timer. Volume and mute
// are kept. It outputs no sound and draws no picture (that needs a device).
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using garnotro.Hydra;
using RemObjects.Hydra.CrossPlatform;

namespace avmodp
{
    public class AvmodpVisualPlugin : UserControl, IHYCrossPlatformVisualPlugin, IAvmodPlayer
    {
        // Play states as the host reads them.
        const int Play = 0, Paused = 1, Resumed = 2, Stopped = 4, End = 5;
        const long OneSecond = 1000000;

        readonly Timer clockTimer = new Timer { Interval = 100 };
        readonly Stopwatch clock = new Stopwatch();
        IAvmodPlayerHost host;
        string ffprobePath;
        long duration, clockStart;
        int playState = Stopped;
        bool muted;
        int volume;

        public AvmodpVisualPlugin()
        {
            clockTimer.Tick += (s, e) => Tick();
        }

        public void SetHost(IAvmodPlayerHost avmodPlayerHost) => host = avmodPlayerHost;

        public bool LoadAvLibs(string avLibDir)
        {
            ffprobePath = FindTool(avLibDir, "ffprobe");
            return ffprobePath != null;
        }

        public bool PlayFile(string AFilePath, IntPtr AScreenHandle, bool APaused)
        {
            Stop();
            string error = ReadDuration(AFilePath, out duration);
            if (error != null)
            {
                duration = 0;
                host?.OnOpenFailed(error);
                return false;
            }
            playState = APaused ? Paused : Play;
            if (!APaused) clock.Start();
            clockTimer.Start();
            host?.OnFileOpened(duration);
            return true;
        }

        public long GetDuration() => duration;

        public long GetPosition() => Math.Min(duration, clockStart + clock.ElapsedTicks * OneSecond / Stopwatch.Frequency);

        public int GetPlayState() => playState;

        public bool IsBytesDuration() => false;

        public void Pause()
        {
            if (playState == Stopped) return;
            Seek(GetPosition());
            clock.Stop();
            playState = Paused;
        }

        public void Resume()
        {
            if (playState != Paused) return;
            clock.Start();
            playState = Resumed;
        }

        public void Seek(long position)
        {
            clockStart = Math.Max(0, Math.Min(duration, position));
            if (clock.IsRunning) clock.Restart(); else clock.Reset();
        }

        public void Stop()
        {
            clock.Reset();
            clockStart = 0;
            playState = Stopped;
        }

        public void SetMute(bool muted) => this.muted = muted;

        public void SetVolume(int volume) => this.volume = volume;

        void Tick()
        {
            if (!clock.IsRunning) return;
            long position = GetPosition();
            if (position >= duration)
            {
                clock.Stop();
                playState = End;
                host?.OnPosition(duration);
                host?.OnPlayEnd();
            }
            else
            {
                host?.OnPosition(position);
            }
        }

        /// <summary>The duration in microseconds, or the reason it can't be read.</summary>
        string ReadDuration(string filePath, out long microseconds)
        {
            microseconds = 0;
            if (ffprobePath == null) return "ffprobe not found";
            filePath = filePath.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(filePath)) return "File not found: " + filePath;
            var start = new ProcessStartInfo(ffprobePath, $"-v error -show_entries format=duration -of default=nw=1:nk=1 \"{filePath}\"")
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, CreateNoWindow = true
            };
            using (var process = Process.Start(start))
            {
                var errorRead = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                if (double.TryParse(output, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds) && seconds > 0)
                {
                    microseconds = (long)Math.Round(seconds * OneSecond);
                    return null;
                }
                string error = errorRead.Result.Trim();
                return error.Length > 0 ? error : "No duration in " + Path.GetFileName(filePath);
            }
        }

        static string FindTool(string dir, string name)
        {
            var folders = Environment.GetEnvironmentVariable("PATH").Split(Path.PathSeparator);
            foreach (string folder in new[] { dir.Replace('\\', Path.DirectorySeparatorChar) }.Concat(folders))
                foreach (string file in new[] { name, name + ".exe" })
                    if (folder.Length > 0 && File.Exists(Path.Combine(folder, file))) return Path.Combine(folder, file);
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                clockTimer.Dispose();
                host = null;
            }
            base.Dispose(disposing);
        }
    }
}
