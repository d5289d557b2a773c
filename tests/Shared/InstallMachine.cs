// Shared test helper (compiled into Install and Setup tests): a machine for the install tools.
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;

namespace TestSupport
{
    /// <summary>
    /// A machine in a temp folder: Mono's registry in reg/ and the IIS stand-in's store in iis/.
    /// Programs run under mono as child processes.
    /// </summary>
    internal abstract class InstallMachine : IDisposable
    {
        public readonly string Dir;

        protected InstallMachine(string name)
        {
            Dir = Path.Combine(Path.GetTempPath(), name + "-" + Guid.NewGuid().ToString("N"));
        }

        public string Site(string relative) { return Path.Combine(Dir, "iis", "wwwroot", relative); }

        /// <summary>Runs exe with the arguments; returns its exit code, output and errors.</summary>
        public (int code, string output, string error) Run(string exe, params string[] args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")));
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.WorkingDirectory = Dir;
            psi.EnvironmentVariables["MONO_REGISTRY_PATH"] = Path.Combine(Dir, "reg");
            psi.EnvironmentVariables["IIS_STANDIN_STORE"] = Path.Combine(Dir, "iis", "iis.xml");
            SetEnvironment(psi.EnvironmentVariables);
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output, error);
            }
        }

        /// <summary>The machine's other variables for the programs it runs.</summary>
        protected virtual void SetEnvironment(StringDictionary variables) { }

        public void Dispose()
        {
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }
}
