/*
 * Fetches the URL given as the first command-line argument with an HTTP GET, reads the body and
 * discards it, reporting the outcome only through the exit code. Main stores the URL in a static
 * field before starting the request.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace cyritra
{
    class Program
    {
        private static string URL;
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                // Without an argument the process ends with code 1 and sends no request.
                Environment.Exit(1);
            }

            URL = args[0];
            // Blocks until the request ends; a failed request sets exit code 1 below.
            DoGetRequest().GetAwaiter().GetResult();
        }

        private static async Task DoGetRequest()
        {
            try
            {
                using (var client = new HttpClient())
                {
                    // 3000 seconds, which is 50 minutes.
                    client.Timeout = TimeSpan.FromSeconds(3000);
                    HttpResponseMessage response = await client.GetAsync(URL);
                    // An error status such as 404 raises nothing here, so it still leaves exit
                    // code 0.
                    await response.Content.ReadAsStringAsync();
                }
            }
            catch (Exception)
            {
                Environment.ExitCode = 1;
            }
        }
    }
}
