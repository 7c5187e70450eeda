/*
 * Runs the built installZENDADOR as a separate process on temp files and checks what it prints. It
 * expects the text after the section from the last matching line, or 259 when no line matches or
 * the file is missing.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class InstallZendadorTests
    {
        /// <summary>
        /// Runs the built installZENDADOR on the file with the section and returns what it printed.
        /// </summary>
        private static string RunReader(string file, string section)
        {
            string dll = Path.Combine(ProgramRunner.OutputOf("src/installZENDADOR"), "installZENDADOR.dll");
            // The temp folder is the working directory, and setupExit is null because this program
            // runs no installer.
            return ProgramRunner.Run(Path.GetTempPath(), null, dll, file, section).Output;
        }

        [Fact]
        public void LastMatchingLineGivesItsTextWithoutTheSection()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "Result=1", "Other=2", "Result=3010" });
            Assert.Equal("3010", RunReader(file, "Result="));
        }

        [Fact]
        public void MissingFileOrNoMatchingLineGives259()
        {
            string file = Path.GetTempFileName();
            File.WriteAllLines(file, new[] { "Other=2" });
            Assert.Equal("259", RunReader(file, "Result="));
            Assert.Equal("259", RunReader(file + ".missing", "Result="));
        }
    }
}
