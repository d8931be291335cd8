using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using SalesforceOrg;
using Xunit;

// Each job starts its own org and program (waits are timed): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlexMobile.Tests
{
    /// <summary>
    /// The program as a user runs it: stubs/AndroidHost in its own process (the app's statics stay out of the test's),
    /// pointed at an org stand-in, driven through its standard input.
    /// </summary>
    public sealed class RunningProgram : IDisposable
    {
        readonly Process process;
        readonly StringBuilder output = new StringBuilder();
        int read;

        /// <summary>
        /// One job's run: a fresh org stand-in and files folder (with its settings.json when given), the program started with
        /// the settings NAME=VALUE, then the job; the program quits at the end.
        /// </summary>
        public static void Run(Action<OrgServer, RunningProgram> job, string settings = null, params string[] environment)
        {
            string files = Path.Combine(Path.GetTempPath(), "alex-job-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(files);
            if (settings != null) File.WriteAllText(Path.Combine(files, "settings.json"), settings);
            using (var org = new OrgServer(0).Start())
            using (var program = new RunningProgram(org.Url, files, environment))
            {
                job(org, program);
                program.Send("quit");
                program.Ended(10000);
            }
            Directory.Delete(files, true);
        }

        /// <summary>environment: more settings of the program, as NAME=VALUE (e.g. ALEX_DEVICE_LANGUAGE=fr), or options of the host, as --option=VALUE (e.g. --data=URI).</summary>
        public RunningProgram(string orgUrl, string filesDir, params string[] environment)
        {
            // The host is built beside this project's build (ProjectReference), in the same configuration.
            string bin = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            string framework = Path.GetFileName(bin), configuration = Path.GetFileName(Path.GetDirectoryName(bin));
            string root = bin;
            while (!File.Exists(Path.Combine(root, "AlexMobile.sln")))
                root = Path.GetDirectoryName(root);
            var start = new ProcessStartInfo("dotnet")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false,
            };
            start.ArgumentList.Add(Path.Combine(root, "stubs", "AndroidHost", "bin", configuration, framework, "AndroidHost.dll"));
            start.ArgumentList.Add("--files");
            start.ArgumentList.Add(filesDir);
            start.Environment["ALEX_ORG_URL"] = orgUrl;
            foreach (string setting in environment)
                if (setting.StartsWith("--"))
                    foreach (string part in setting.Split('=', 2))
                        start.ArgumentList.Add(part);
                else
                    start.Environment[setting.Substring(0, setting.IndexOf('='))] = setting.Substring(setting.IndexOf('=') + 1);
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) => { lock (output) output.Append(e.Data).Append('\n'); };
            process.ErrorDataReceived += (s, e) => { };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        /// <summary>The output since the last wait, once it holds every one of the texts (or the time is up).</summary>
        public string WaitFor(params string[] texts)
        {
            var clock = Stopwatch.StartNew();
            while (true)
            {
                string seen;
                lock (output)
                    seen = output.ToString(read, output.Length - read);
                if (Array.TrueForAll(texts, t => seen.Contains(t)) || clock.Elapsed > TimeSpan.FromSeconds(60))
                {
                    read += seen.Length;
                    return seen;
                }
                Thread.Sleep(100);
            }
        }

        public void Send(string command) => process.StandardInput.WriteLine(command);

        /// <summary>
        /// Signs in once Home is shown: menu → Login → the org's form in the web view → Log In; returns the menu then
        /// shown, once it holds loggedInAs (the footer in the user's language: "Connecté comme" for a French user).
        /// </summary>
        public string SignIn(string username, string password, string loggedInAs = "Logged in as")
        {
            Send("menu");
            WaitFor("Login  (tap)");
            Send("tap Login");
            WaitFor("[Log In]");
            Send("type Username " + username);
            Send("type Password " + password);
            Send("tap Log In");
            Send("menu");
            return WaitFor("MenuPage) ===", loggedInAs);
        }

        public bool Ended(int ms) => process.WaitForExit(ms);

        public void Dispose()
        {
            if (!process.HasExited)
                process.Kill(true);
            process.Dispose();
        }
    }
}
