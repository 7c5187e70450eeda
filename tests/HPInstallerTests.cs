/*
 * Runs a fresh copy of the built HPInstaller against a stub setup script and checks its standard
 * output, standard error and exit code. Each run gets its own folder and a config that names the
 * stub, the silent and normal arguments and the success and cancel codes. The setupExit value
 * reaches the run through ProgramRunner as the SETUP_EXIT environment variable. The tests cover
 * success, translated failure codes, the silent switch and an installer path that does not exist.
 */
using System.IO;
using Xunit;

namespace Tests
{
    public class HPInstallerTests
    {
        /// <summary>
        /// Copies the built HPInstaller into a new folder with a config of its own that names appName,
        /// then runs it there with the installer exiting with setupExit.
        /// </summary>
        private static (int ExitCode, string Output, string Error) RunInstaller(string appName, string setupExit, params string[] args)
        {
            // A new folder per run keeps one test's config and copied files from touching
            // another's.
            string dir = Directory.CreateTempSubdirectory("hpinstaller").FullName;
            string built = ProgramRunner.OutputOf("src/HPInstaller");
            foreach (string file in Directory.GetFiles(built))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            // Written after the copy, so this config replaces any HPInstaller.dll.config that came
            // with the build output.
            File.WriteAllText(Path.Combine(dir, "HPInstaller.dll.config"),
                "<configuration><appSettings>" +
                "<add key=\"appName\" value=\"" + appName + "\" />" +
                "<add key=\"silentArgs\" value=\"/S\" />" +
                "<add key=\"normalArgs\" value=\"/norestart\" />" +
                "<add key=\"successCode\" value=\"0\" />" +
                "<add key=\"cancelCode\" value=\"2\" />" +
                "</appSettings></configuration>");
            return ProgramRunner.Run(dir, setupExit, Path.Combine(dir, "HPInstaller.dll"), args);
        }

        /// <summary>
        /// The stub lies under the project root, so the path does not depend on the tests' output
        /// folder.
        /// </summary>
        private static readonly string Setup = Path.Combine(ProgramRunner.Root, "stubs", "setup.sh");

        [Fact]
        public void InstallerSuccessPrintsItsCodeAndExitsZero()
        {
            // With setupExit "0", which equals successCode, the printed code and the exit code are
            // both 0.
            var result = RunInstaller(Setup, "0");
            Assert.Equal("0", result.Output);
            Assert.Equal(0, result.ExitCode);
        }

        // On Linux an exit code is 8 bits: 1602 arrives as 66 and 259 as 3.
        [Theory]
        [InlineData("2", 1602 % 256)]
        [InlineData("5", 259 % 256)]
        public void OtherInstallerCodesAreTranslated(string setupExit, int expected)
        {
            var result = RunInstaller(Setup, setupExit);
            // The installer's own exit code is printed unchanged, while the process exit code is
            // the translated one.
            Assert.Equal(setupExit, result.Output);
            Assert.Equal(expected, result.ExitCode);
        }

        [Theory]
        [InlineData("/s", "/S /norestart")]
        [InlineData("-S", "/S /norestart")]
        [InlineData(null, "/norestart")]
        public void SilentSwitchAddsSilentArgsBeforeNormalArgs(string switchArg, string expected)
        {
            // A null switch passes no argument at all, so only normalArgs are expected.
            var result = RunInstaller(Setup, "0", switchArg == null ? new string[0] : new[] { switchArg });
            Assert.Equal(expected, result.Error.Trim());
        }

        [Fact]
        public void MissingInstallerPrintsTheErrorAndExits259()
        {
            string missing = Path.Combine(ProgramRunner.Root, "stubs", "missing.sh");
            var result = RunInstaller(missing, "0");
            // The output has to contain the missing path, which shows the error text was printed.
            Assert.Contains(missing, result.Output);
            Assert.Equal(259 % 256, result.ExitCode);
        }
    }
}
