/*
 * Runs cyritra.exe under mono as a child process and checks its exit code. With a URL it must send
 * one GET to a local HttpListener and exit 0; with no argument it must exit 1.
 */
using System.Diagnostics;
using System.Net;
using System.Threading.Tasks;
using Xunit;

namespace Enterprise.Tests
{
    public class CyritraTests
    {
        static int RunCyritra(string arguments)
        {
            var start = new ProcessStartInfo("mono", "cyritra.exe " + arguments) { UseShellExecute = false };
            using (var process = Process.Start(start))
            {
                // Waits at most 30 seconds for the process before reading its exit code.
                process.WaitForExit(30000);
                return process.ExitCode;
            }
        }

        [Fact]
        public void SendsOneGetToTheUrlAndExitsZero()
        {
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18231/");
                listener.Start();
                // The context is requested before the tool starts, so the listener is already
                // waiting for its request.
                var contextTask = listener.GetContextAsync();
                var run = Task.Run(() => RunCyritra("http://127.0.0.1:18231/ping?x=1"));
                // Blocking waits: an await here could resume on a window test's context that nothing pumps.
                var context = contextTask.Result;
                Assert.Equal("GET", context.Request.HttpMethod);
                Assert.Equal("/ping?x=1", context.Request.Url.PathAndQuery);
                // Turning off keep-alive and sending an empty body lets the client finish the
                // response and exit.
                context.Response.KeepAlive = false;
                context.Response.ContentLength64 = 0;
                context.Response.Close();
                Assert.Equal(0, run.Result);
            }
        }

        [Fact]
        public void ExitsOneWithoutUrl()
        {
            Assert.Equal(1, RunCyritra(""));
        }
    }
}
