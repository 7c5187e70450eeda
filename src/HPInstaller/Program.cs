using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace HPInstaller
{
    /// <summary>
    /// Launches the configured installer and translates its exit code.
    /// </summary>
    class Program{
        /// <summary>
        /// These three settings are read when the class is first used, so a missing key throws
        /// outside the try block in Main.
        /// </summary>
        private static string AppName = ConfigurationSettings.AppSettings["appName"].ToString();
        private static string silentArgs = ConfigurationSettings.AppSettings["silentArgs"].ToString();
        private static string normalArgs = ConfigurationSettings.AppSettings["normalArgs"].ToString();
        private static int cancelCode;
        private static int successCode;
        /// <summary>
        /// Entrypoint for application.
        /// </summary>
        /// <param name="args"></param>
        static int Main(string[] args)
        {
            try{
                // A missing or empty cancelCode or successCode converts to 0, so an installer exit
                // code of 0 would then match it.
                cancelCode = Convert.ToInt32(ConfigurationSettings.AppSettings["cancelCode"]);
                successCode = Convert.ToInt32(ConfigurationSettings.AppSettings["successCode"]);
                bool silentMode = false;
                string arguments = "";
                
                //check for the silent switch.
                if (args!=null && args.Length>0){
                    // Only the first argument is checked, and it is matched case-insensitively, so
                    // "/S" and "-S" also select silent mode.
                    if (args[0].ToLower()=="/s" || args[0].ToLower()=="-s"){
                        silentMode = true;
                    }
                }
                //check to see if we need to delete and existing - ignore any error
                deleteExisting();
                ProcessStartInfo myProcess = new ProcessStartInfo();
                Process processInstaller = new Process();
                processInstaller.StartInfo = myProcess;
                myProcess.FileName = AppName;
                myProcess.WorkingDirectory = Environment.CurrentDirectory;
                myProcess.CreateNoWindow = true;
                
                //check if we are silent
                if (silentMode){
                    arguments = silentArgs;
                }
                //appending any configured args.
               if (normalArgs!=null && normalArgs.Length>0){
                // Without silent mode this leaves a leading space, for example " /norestart".
                arguments = arguments + " " + normalArgs;
               }
                
                myProcess.Arguments = arguments;
                //start the installer
                processInstaller.Start();
                // need to wait for the installer to exit
                processInstaller.WaitForExit();
                
                // get the result code
                int resultCode = processInstaller.ExitCode;

                // write it to out
                Console.Write(resultCode.ToString());
                
                // check if we are successful
                if (resultCode==successCode){
                    // Returns 0 only when the installer's exit code equals the configured
                    // successCode, whatever that value is.
                    return 0;
                }
                //check if we were cancelled    
                if (resultCode==cancelCode){
                    // Reports the configured cancel code as 1602, whatever value the installer
                    // used for it.
                    return 1602;
                }
                // it must be an error
                return 259;
            }catch(Exception x){
                Console.Write(x.Message);
                // Any exception, including a failed start of the installer, is reported with the
                // same 259 used for unmatched exit codes.
                return 259;
            }

        }
        /// <summary>
        /// Deletes the configured application file if it exists. Ignore error.
        /// </summary>
        private static void deleteExisting(){
            try{
            // The path is built by plain concatenation with no separator inserted between the
            // directory and AppName.
            if (File.Exists(Environment.CurrentDirectory + AppName)){
                File.Delete(Environment.CurrentDirectory + AppName);
                }
            }catch{
            }
        }
    }
}
