using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Runs a built program of the project with dotnet, as a user would.
    /// </summary>
    static class ProgramRunner
    {
        /// <summary>
        /// The project's root, above tests/bin/CONFIGURATION/FRAMEWORK.
        /// </summary>
        public static readonly string Root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));

        /// <summary>
        /// The built output folder of the project in the given folder, of the same configuration as the tests.
        /// </summary>
        public static string OutputOf(string projectDir)
        {
            string outputPath = Path.GetRelativePath(Path.Combine(Root, "tests"), AppContext.BaseDirectory);
            return Path.Combine(Root, projectDir, outputPath);
        }

        /// <summary>
        /// Runs the program's dll with dotnet and returns the exit code, standard output and standard error.
        /// </summary>
        public static (int ExitCode, string Output, string Error) Run(string workingDirectory, string setupExit, string dll, params string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet");
            info.ArgumentList.Add(dll);
            foreach (string arg in args)
            {
                info.ArgumentList.Add(arg);
            }
            info.WorkingDirectory = workingDirectory;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.Environment["SETUP_EXIT"] = setupExit;
            using (Process process = Process.Start(info))
            {
                var error = process.StandardError.ReadToEndAsync();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return (process.ExitCode, output, error.Result);
            }
        }
    }
}
