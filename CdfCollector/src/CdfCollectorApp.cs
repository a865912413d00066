using System;
using System.IO;
using Microsoft.Win32;
using CtxUtility;
using System.Diagnostics;
using System.Reflection;
using Shared;

namespace CdfCollector
{   class CdfCollectorApp
    {
        const string defaultSession = "Obrotro-Receiver-Log";
        const string obrotroBaseFolderName = "Obrotro";
        const string LogsFolderName = "Logs";
        const string outputTraceFileName = "RcvrLogs.etl";
        const string ClientInstallPath = @"Software\Obrotro\Install\ICA Client";
        const string InstallFolderKey = "InstallFolder";
        const string ReceiverFolderName = "Receiver";
        const string DiagnosticToolsFolderName = "DiagnosticTools";
        const string TraceProvidersFileName = "TraceProviders.ctl";

        // Note: Since cdfcollector is the entry point of app domain creation and static constructor gets initilized prior to any function
        //        Hence we need to define this AssemblyResolve event inside this class constructor
        static CdfCollectorApp()
        {
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        // Registered to be used when the assembly failed to be resolved by the Resolve Assembly event.
        // Look for the assembly name in current's executing assembly's manifest resource names and load the resource as an assembly.
        public static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            string dllName = new AssemblyName(args.Name).Name + ".dll";
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            
            string resourceName = string.Empty;
            foreach (string name in thisAssembly.GetManifestResourceNames())
            {
                // Matching by suffix lets a resource named "CdfCollector.Shared.dll" satisfy a
                // request for Shared; when several match, the last one wins.
                if (name.CustomEndsWith(dllName, StringComparison.Ordinal)) // e.g. If dllName is Shared.dll, the assembly name to load needs to ends with "CdfCollector.Shared.dll"  
                {
                    resourceName = name;
                }
            }
            
            if (string.IsNullOrEmpty(resourceName))
            {
                // Returning null lets the runtime report the usual load failure.
                return null; // we failed to find the resource name, return null
            }
            else
            {
                using (Stream stream = thisAssembly.GetManifestResourceStream(resourceName))
                {
                    // copy from stream to the buffer
                    Byte[] assemblyData = new Byte[stream.Length];
                    // A single Read may return fewer bytes than asked for, leaving the tail of the
                    // buffer zero.
                    stream.Read(assemblyData, 0, assemblyData.Length);

                    //Load the assembly using the buffer and return it, it should now be resolved
                    return Assembly.Load(assemblyData);
                }
            }
        }
        
        static void DisplayHelp()
        {
            Console.WriteLine("Usage:");
            Console.WriteLine("   CdfCollector [/start | /stop] [options]");
            Console.WriteLine();

            Console.WriteLine("Verbs:");
            Console.WriteLine("   /start            Starts a new event trace session with specified parameters");
            Console.WriteLine("   /stop             Stop and delete an existing event trace session");
            Console.WriteLine();

            Console.WriteLine("Options (start):");
            Console.WriteLine("   /session <session name>   Event trace session name");
            Console.WriteLine("   /level <trace level>      Trace level");
            Console.WriteLine("   /size <size>              Specify the max log file size");
            Console.WriteLine("   /ctl <path>               Specify the ctl file path that contains trace guids.");
            Console.WriteLine("   /output <path>            Specify the output trace file path.");
            Console.WriteLine();

            Console.WriteLine("Options (stop):");
            Console.WriteLine("   /session:<session name>   Event trace session name");
        }


        /// <summary>
        /// Supported command line switches:
        /// /start                      -           Starts a new event trace session
        /// /stop                       -           Stops an existing event trace session
        /// /level trace level          -           level can be (1, 2, 3, 4, 5, 255)
        /// /ctl <String>               -           path to the control file
        /// /output <String>            -           The name of the trace file path to create.
        /// /session <String>           -           Event trace session name
        /// /size <Int>                 -           specify the maximum size for the CDF trace files created by logman tool
        /// Any other input displays help.
        /// </summary>
        /// <param name="args"></param>
        public static void Main(string[] args)
        {
            // Whatever a branch sets, the last line overwrites Environment.ExitCode with this
            // value, so branches must set exitCode.
            int exitCode = 0;
            // Check the admin privilege
            if (CtxUtils.IsAdministrator() == false)
            {
                Console.WriteLine("ERROR! Admin rights are required to run this application.");
                // Set error level and exit
                Environment.ExitCode = -1;
                // Exit -1 without parsing arguments, so even help needs admin rights.
                return;
            }

            CommandLineDictionary cmdDictionary = new CommandLineDictionary(args);
            if (cmdDictionary.ContainsKey("stop"))
            {
                string traceSessionName = cmdDictionary.GetValue("session");
                if (String.IsNullOrEmpty(traceSessionName))
                    traceSessionName = defaultSession;
                // Always true, since the default name is filled in above; the else branch cannot
                // run.
                if (!String.IsNullOrEmpty(traceSessionName))
                {
                    CdfTracer cdfTrace = new CdfTracer(traceSessionName);
                    bool result = cdfTrace.Stop();
                    if (!result)
                        exitCode = -1;
                }
                else
                {
                    Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Trace session name must be provided with /stop parameter.");
                    exitCode = -1;
                }
            }
            else if (cmdDictionary.ContainsKey("start"))
            {
                string traceSessionName = cmdDictionary.GetValue("session");
                if (String.IsNullOrEmpty(traceSessionName))
                    traceSessionName = defaultSession;
                string outputFilePath = cmdDictionary.GetValue("output");
                if (String.IsNullOrEmpty(outputFilePath))
                    outputFilePath = GetCDFLogFilePath();
                string ctlFilePath = cmdDictionary.GetValue("ctl");
                if (String.IsNullOrEmpty(ctlFilePath))
                    ctlFilePath = GetTraceProvidersFilePath();
                // Omitted level and size default to 16 and 1000 MB; a value that is not a number
                // makes the parameters invalid.
                bool numbersValid = short.TryParse(cmdDictionary.GetValue("level") ?? "16", out short logLevel);
                numbersValid &= int.TryParse(cmdDictionary.GetValue("size") ?? "1000", out int maxSize);

                // Output is null when the default log folder can't be created, and ctl is empty
                // when the client install isn't found.
                if (numbersValid && (!String.IsNullOrEmpty(traceSessionName)) && (!String.IsNullOrEmpty(outputFilePath)) && (!String.IsNullOrEmpty(ctlFilePath)))
                {
                    CdfTracer cdfTrace = new CdfTracer(outputFilePath, traceSessionName, ctlFilePath, logLevel, maxSize);
                    bool result = cdfTrace.Start();
                    if (!result) 
                        exitCode = -1;
                }
                else
                {
                    Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Invalid parameters. Use /help or /? for options.");
                    exitCode = -1;
                }
            }
            else
            {
                DisplayHelp();
                exitCode = -1;
            }
            Environment.ExitCode = exitCode;
        }
        
        /// <summary>
        /// Returns the path to the log file that should be used by default.
        /// The log is stored in the logs folder under Program Files, which is created if missing.
        /// If the folder can not be created, null is returned.
        /// </summary>
        /// <returns></returns>
        private static string GetCDFLogFilePath() 
        {
            try
            {
                // Resolves to Program Files\Obrotro\Logs\DiagnosticTools\RcvrLogs.etl; creating
                // it there needs the admin rights checked in Main.
                string folderPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), obrotroBaseFolderName, LogsFolderName, DiagnosticToolsFolderName);

                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                string filePath = Path.Combine(folderPath, outputTraceFileName);
                return filePath;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string GetTraceProvidersFilePath()
        {
            string ctlFilePath = string.Empty;
            try
            {
                // Get install path from registry
                string installPath = string.Empty;
                RegistryKey hklmKey = Registry.LocalMachine;
                using (RegistryKey regKeyClientInstall = hklmKey.OpenSubKey(ClientInstallPath))
                {
                    Object installFolder = regKeyClientInstall?.GetValue(InstallFolderKey);

                    // A missing key or folder leaves installPath empty, so the combine below
                    // yields a relative path looked up from the working directory.
                    if (installFolder != null && Directory.Exists(installFolder.ToString()))
                    {
                        installPath = installFolder.ToString();
                    }
                    regKeyClientInstall?.Close();
                }
                string traceProvidersFileName = Path.Combine(installPath, ReceiverFolderName, DiagnosticToolsFolderName, TraceProvidersFileName);
                if (File.Exists(traceProvidersFileName)) 
                {
                    ctlFilePath = traceProvidersFileName;
                }
            }
            catch (Exception) { return string.Empty; }
            return ctlFilePath;
        }
    }
}
