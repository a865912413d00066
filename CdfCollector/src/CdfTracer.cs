/*
 * Drives logman.exe to set up and tear down an event trace session that writes a list of provider
 * GUIDs to a circular binary file. Start first calls Stop to clear a session of the same name. It
 * then checks that no registered session already writes to the target file, reads providers from
 * the control file with ReadCtxCtlFile, and writes them to a temporary provider file with
 * CreateModuleDefFile. That file goes to the private Start overload, which issues the logman
 * commands. Stop and the lookup methods find existing sessions through GetRunningTraceSessions,
 * which reads the registry rather than asking logman; IsRunning is set by a successful Start and
 * cleared by Stop.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Win32;
using CtxUtility;
using Shared;

namespace CdfCollector
{
    public class CdfTracer
    {
        public string TraceSessionName { get; private set; }
        public string CtlFilePath { get; private set; }
        public string TraceFilePath { get; private set; }
        /// <summary>
        /// Trace level written into every provider line of the temporary file; Main passes 16 when
        /// /level is omitted, while the shorter constructors use 5.
        /// </summary>
        public short LogLevel { get; private set; }
        /// <summary>
        /// Passed to logman's -max switch; with the bincirc format the file is reused circularly
        /// once it reaches this many megabytes.
        /// </summary>
        public int MaxSizeInMB { get; private set; }
        public bool IsRunning { get; private set; }
        /// <summary>
        /// Folder part of TraceFilePath, derived once in the full constructor; Start creates it if
        /// it is missing.
        /// </summary>
        private string mTraceDirPath;

        /// <summary>
        /// Name-only form, which Main uses for /stop: CtlFilePath, TraceFilePath and the folder
        /// stay unset, and Stop reads none of them.
        /// </summary>
        public CdfTracer(string traceSessionName)
        {
            this.TraceSessionName = traceSessionName;
            this.LogLevel = 5;
            this.MaxSizeInMB = 1000;
        }

        /// <summary>
        /// Chains to the full constructor with level 5 and a 1000 MB size cap.
        /// </summary>
        public CdfTracer(string traceFilePath, string traceSessionName, string ctlFilePath)
        : this(traceFilePath, traceSessionName, ctlFilePath, 5, 1000)
        {
        }

        public CdfTracer(string traceFilePath, string traceSessionName, string ctlFilePath, short logLevel, int logSizeInMB)
        {
            this.TraceSessionName = traceSessionName;
            this.CtlFilePath = ctlFilePath;
            this.TraceFilePath = traceFilePath;
            // For example, C:\Logs\RcvrLogs.etl gives C:\Logs.
            this.mTraceDirPath = Path.GetDirectoryName(this.TraceFilePath);
            this.LogLevel = logLevel;
            this.MaxSizeInMB = logSizeInMB;
            this.IsRunning = false;
        }

        /// <summary>
        /// Retrieves the list of running traces.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, string> GetRunningTraceSessions()
        {
            // Keys are session names and values are output file paths with environment variables
            // expanded.
            Dictionary<string, string> runningTraces = new Dictionary<string, string>();

            if (CtxUtils.IsWinVistaOrHigher())
            {
                // On Vista or later each subkey of Autologger is one session: the subkey name
                // becomes the key and its FileName value the path, and subkeys without a FileName
                // are skipped.
                RegistryKey regKeyTraceByName = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\WMI\Autologger");
                if (regKeyTraceByName != null)
                {
                    string[] saTraceSessions = regKeyTraceByName.GetSubKeyNames();
                    // Iterate trace sessions
                    foreach (string saTraceSession in saTraceSessions)
                    {
                        string traceFileName = CtxRegistry.GetValue(regKeyTraceByName, saTraceSession, "FileName") as string;
                        // Trace FileName will be provided from registry
                        if (!string.IsNullOrEmpty(traceFileName))
                        {
                            // Expanding variables such as %SystemRoot% lets
                            // CheckTraceFileNameInUse compare these paths as plain text against
                            // TraceFilePath.
                            runningTraces.Add(saTraceSession, Environment.ExpandEnvironmentVariables(traceFileName));
                        }
                    }
                    regKeyTraceByName.Close();
                }
            }
            else
            {
                // On older Windows the session name comes from Collection Name and the file from
                // Current Log File Name, and an entry is kept only when both are present.
                RegistryKey regKeyTraceByName = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\SysmonLog\Log Queries\");
                if (regKeyTraceByName != null)
                {
                    string[] saTraceSessions = regKeyTraceByName.GetSubKeyNames();
                    // Iterate trace sessions
                    foreach (string saTraceSession in saTraceSessions)
                    {
                        string traceSessionName = CtxRegistry.GetValue(regKeyTraceByName, saTraceSession, "Collection Name") as string;
                        string traceFileName = CtxRegistry.GetValue(regKeyTraceByName, saTraceSession, "Current Log File Name") as string;
                        // Trace FileName will be provided from registry
                        if (!string.IsNullOrEmpty(traceSessionName) && (!string.IsNullOrEmpty(traceFileName)))
                        {
                            runningTraces.Add(traceSessionName, Environment.ExpandEnvironmentVariables(traceFileName));
                        }
                    }
                    regKeyTraceByName.Close();
                }
            }
            return runningTraces;
        }
        
        /// <summary>
        /// Reads the guids from CTL file and creates the Guid-CtlLine dictionary.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, Guid> ReadCtxCtlFile()
        {
            Dictionary<string, Guid> guidCtlMap = new Dictionary<string, Guid>();
            // Read the ctl file
            if (File.Exists(this.CtlFilePath))
            {
                using (StreamReader streamReader = new StreamReader(this.CtlFilePath))
                {
                    // Peek returns -1 at end of stream, so every line is read once, including the
                    // last one without a newline.
                    while (streamReader.Peek() >= 0)
                    {
                        try
                        {
                            string ctlLine = streamReader.ReadLine();
                            // GUID NAME (COMMENT)
                            string[] ctlLineParts = ctlLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                            // Blank or whitespace-only lines split into nothing and are skipped.
                            if (ctlLineParts.Length == 0)
                            {
                                // unexpected case
                                continue;
                            }
                            // A two-token line such as a GUID followed by Foo maps Foo to that
                            // GUID; a single-token line uses the GUID text itself as the name.
                            string providerName = ctlLineParts.Length == 2 ? ctlLineParts[1].Trim() : ctlLineParts.Length > 2 ? String.Join(" ", ctlLineParts, 1, (ctlLineParts.Length - 1)).Trim() : ctlLineParts[0].Trim();
                            // ParseGuid accepts commas in place of dashes; text that cannot be
                            // parsed gives Guid.Empty, and the line is dropped.
                            Guid providerGuid = Utility.ParseGuid(ctlLineParts[0].Trim());
                            if (providerGuid != Guid.Empty)
                            {
                                // A repeated provider name makes Add throw ArgumentException,
                                // which the catch below logs, so the first GUID seen for a name is
                                // the one kept.
                                guidCtlMap.Add(providerName, providerGuid);
                            }
                        }
                        catch (ArgumentException ex)
                        {
                            Utility.TraceLine("ReadCtxCtlFile", "Ignore Error while adding provider to the Dictionary, Error: " + ex.Message);
                        }
                    }
                }
            }
            else
            {
                // A missing file yields an empty dictionary rather than an exception.
                Utility.TraceError("ReadCtxCtlFile", "Trace Provider File {0} does not exist", this.CtlFilePath);
            }
            return guidCtlMap;
        }

        /// <summary>
        /// Creates the module definition file based on the logman provider syntax. It stores the created module def 
        /// file to the temporary directory
        /// </summary>
        /// <param name="guidCtlMap"></param>
        /// <returns></returns>
        public string CreateModuleDefFile(Dictionary<string, Guid> guidCtlMap)
        {
            Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "Creating Module definition file.");
            string modFilePath = "";
            // Create module def file in the temporary directory
            string traceMapFilePath = Path.GetTempFileName();
            
            // GetTempFileName has already created an empty file with a unique name; this writer
            // replaces its contents.
            using (StreamWriter mapFileBuilder = new StreamWriter(traceMapFilePath))
            {
                // Each entry becomes one line of braced GUID, tab, flags 0xfffffff, tab, level; at
                // level 16 that is {guid}, 0xfffffff and 16 separated by tabs. Provider names are
                // not written.
                foreach (KeyValuePair<string, Guid> kvp in guidCtlMap)
                {
                    // {[guid]} [flags][level]
                    mapFileBuilder.WriteLine("{{{0}}}\t0x{1}\t{2}", kvp.Value, "fffffff", LogLevel);
                }
                modFilePath = traceMapFilePath;
            }
            Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "Module definition file created. File Path: " + modFilePath);
            // The using block has closed and flushed the writer, so logman sees the whole file;
            // Start deletes it after use.
            return modFilePath;
        }
        
        /// <summary>
        /// Checks whether a trace session with the given name already exists.
        /// </summary>
        /// <returns></returns>
        public bool TraceJobExists(string jobName, out string traceFileName)
        {
            bool jobExists = false;
            traceFileName = "";
            // Sessions created with the autosession\ prefix are registered under that form, so a
            // registry entry matching either name counts.
            string autoJobName = @"autosession\" + jobName;

            //Get the running trace sessions in the registry
            Dictionary<string, string> runningTraceSessions = GetRunningTraceSessions();
            foreach (KeyValuePair<string, string> jobNameFileNamePair in runningTraceSessions)
            {
                int comparison = string.Compare(jobNameFileNamePair.Key, jobName, StringComparison.OrdinalIgnoreCase);
                int autoComparison = string.Compare(jobNameFileNamePair.Key, autoJobName, StringComparison.OrdinalIgnoreCase);
                // The loop breaks on the first match, so a true result is kept; with no match the
                // result is false and the file name stays empty.
                jobExists = (comparison == 0) || (autoComparison == 0);
                if (jobExists)
                {
                    traceFileName = jobNameFileNamePair.Value;
                    break;
                }
            }
            return jobExists;
        }

        /// <summary>
        /// Overload that drops the file name; Stop uses it only to decide whether to run logman at
        /// all.
        /// </summary>
        public bool TraceJobExists(string jobName) {
            string traceFileName = "";
            return TraceJobExists(jobName, out traceFileName);
        }

        /// <summary>
        /// Check whether an existing trace has output the same trace file.
        /// </summary>
        /// <param name="traceFileName"></param>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public bool CheckTraceFileNameInUse(string traceFileName, out string jobName)
        {
            bool exists = false;
            jobName = "";
            Dictionary<string, string> runningTraceSessions = GetRunningTraceSessions();
            foreach (KeyValuePair<string, string> jobNameFileNamePair in runningTraceSessions)
            {
                // A case-insensitive prefix match: a request for C:\Logs\R.etl matches a
                // registered C:\Logs\R.etl and also C:\Logs\R.etl_01. The first match found is
                // reported.
                exists = jobNameFileNamePair.Value.StartsWith(traceFileName, StringComparison.CurrentCultureIgnoreCase);
                if (exists)
                {
                    jobName = jobNameFileNamePair.Key;
                    break;
                }
            }
            return exists;
        }

        /// <summary>
        /// Starts the CDF trace session after validation
        /// </summary>
        public bool Start()
        {
            bool retVal = false;
            try
            {
                //cleanup any existing trace
                Stop();

                // Stop has just run, so a session of this name from an earlier run is torn down
                // first; its false result when none exists is ignored.
                Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "CDF Trace starting");
                // Check to confirm that output trace file does not already exist in use
                string jobName = "";
                // Done after Stop, so the check sees the registry as it stands once any session of
                // this name has been removed.
                if (CheckTraceFileNameInUse(this.TraceFilePath, out jobName))
                {
                    Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Trace File name {0} is already in use by {1}", this.TraceFilePath, jobName);
                    return false;
                }

                //Create the log directory if it does not exist
                Directory.CreateDirectory(this.mTraceDirPath);
                // Checked again after CreateDirectory so that a missing folder ends the start with
                // a clear message.
                if (!Directory.Exists(this.mTraceDirPath))
                {
                    Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Trace Directory can not be created.");
                    return false;
                }

                //If required, delete existing logfile
                if (File.Exists(this.TraceFilePath))
                {
                    // The old file is removed so the new session starts fresh; if the file is in
                    // use, Delete throws and the catch below turns that into false.
                    Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "Trace file exists");
                    //Trace path already exists, first delete existing log file
                    File.Delete(this.TraceFilePath);
                }

                // Checked here as well as in ReadCtxCtlFile, so a missing control file fails with
                // this message instead of an empty provider count.
                if (String.IsNullOrEmpty(this.CtlFilePath) || !File.Exists(this.CtlFilePath))
                {
                    Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Can not find Trace Providers file {0}", this.CtlFilePath);
                    return false;
                }
                Dictionary<string, Guid> guidCtlMap = ReadCtxCtlFile();
                // Nothing to trace if no line yielded a GUID.
                if (guidCtlMap.Count == 0)
                {
                    Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Number of Trace Provider module detected in CTL file is 0");
                    return false;
                }

                // Create module def file for the trace provided
                string modFilePath = CreateModuleDefFile(guidCtlMap);

                //Everything looks good.
                retVal = Start(this.TraceSessionName, modFilePath);
                // Logman has read the temporary provider file, or failed to.
                File.Delete(modFilePath);
                // The temporary provider file was deleted just above whether or not logman
                // succeeded; IsRunning is set only on success.
                if (retVal)
                {
                    Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "CDF trace collection started");
                    this.IsRunning = true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as an I/O error from the folder or file steps, is logged and
                // reported as false.
                Utility.TraceError(MethodInfo.GetCurrentMethod().Name, ex.Message);
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Starts the specified trace session, with the module definition file and trace file passed to the logman tool
        /// </summary>
        /// <param name="traceSessionName"></param>
        /// <param name="moduleDefFile"></param>
        private bool Start(string traceSessionName, string moduleDefFile)
        {
            // The name is placed inside double-quoted logman arguments, so a quote in it would
            // break the quoting.
            if (traceSessionName != null && traceSessionName.Contains("\""))
            {
                Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Trace session name contains invalid characters.");
                return false;
            }
            // The autosession\ prefix makes logman register a session that is set up again at boot
            // rather than only a live one.
            string autoSessionName = @"autosession\" + traceSessionName;
            if (!File.Exists(moduleDefFile))
            {
                Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Module definition file doesn't exist.");
                return false;
            }
            // Built from SYSTEMROOT; an empty path means the variable could not be expanded.
            string logmanApp = Utility.GetLogmanAppPath();
            if (String.IsNullOrEmpty(logmanApp))
            {
                Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Logman application path is not retrieved.");
                return false;
            }

            // CREATE - Create a new data collector
            string createAutoSessionArgs = String.Format(@"create trace -n ""{0}"" -f bincirc --v -max {1} -pf ""{2}"" -o ""{3}"" -bs 32 -ft 10 -b ""{4}"" -e ""{5}""",
                                                 autoSessionName,
                                                 this.MaxSizeInMB,
                                                 moduleDefFile,
                                                 this.TraceFilePath,
                                                 DateTime.Now,
                                                 DateTime.Now + TimeSpan.FromDays(9999));
            // This first create registers the boot-time session: bincirc file capped at
            // MaxSizeInMB, providers from the temporary file, output to TraceFilePath, 32 KB
            // buffers, 10 second flush, begin now and end 9999 days (about 27 years) later. Any
            // non-empty text LaunchProcess returns is treated as failure.
            string outputMessage = CtxUtils.LaunchProcess(logmanApp, createAutoSessionArgs, true, false);
            if (!String.IsNullOrEmpty(outputMessage))
            {
                Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Logman Create autosession job failed, Error: " + outputMessage);
                return false;
            }
            // On Vista and later, also create and start the session right away
            if (CtxUtils.IsWinVistaOrHigher())
            {
                // On Vista or later a second create with -ets starts a live session under the
                // plain name, writing to the same file; older Windows gets only the boot-time
                // session.
                string createSessionArgs = String.Format(@"create trace -ets -n ""{0}"" -f bincirc -max {1} -pf ""{2}"" -o ""{3}"" -bs 32 -ft 10",
                                                     traceSessionName,
                                                     this.MaxSizeInMB,
                                                     moduleDefFile,
                                                     this.TraceFilePath);
                outputMessage = CtxUtils.LaunchProcess(logmanApp, createSessionArgs, true, false);
                if (!String.IsNullOrEmpty(outputMessage))
                {
                    Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Logman Create job failed, Error: " + outputMessage);
                    return false;
                }
            }
            
            // Reached only when every logman call returned no text.
            return true;
        }

        /// <summary>
        /// Stops the CDF trace collection if it is running.
        /// </summary>
        public bool Stop()
        {
            bool retVal = false;

            // Nothing is run unless the registry shows a session under this name or its
            // autosession\ form; otherwise an error is logged and false returned.
            if (TraceJobExists(this.TraceSessionName))
            {
                Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "CDF Trace collection stopping");
                string autoSessionName = @"autosession\" + this.TraceSessionName;

                string logmanApp = Utility.GetLogmanAppPath();
                if (String.IsNullOrEmpty(logmanApp))
                {
                    Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Logman application path is not retrieved.");
                    return false;
                }

                // Versions of Windows since (and including) Vista support the dynamic stop of 
                // a trace session based on name.
				if (CtxUtils.IsWinVistaOrHigher())
                {
                    // Removes the boot-time entry first, then stops and deletes the live session;
                    // each failure is only written as an ordinary trace line, because parts that
                    // do not exist are expected to fail.
                    string deleteArgs = "delete \"" + autoSessionName + "\"";
                    string outputMessage = CtxUtils.LaunchProcess(logmanApp, deleteArgs, true, false);
                    if (!string.IsNullOrEmpty(outputMessage))
                    {
                        // Not reporting the error on the console, as we may get "The instance name passed was not recognized as valid by aWMI data provider.", which is OK.
                        Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "Delete Error Message1: " + outputMessage);
                    }

                    string stopArgs = "stop \"" + this.TraceSessionName + "\" -ets";
                    outputMessage = CtxUtils.LaunchProcess(logmanApp, stopArgs, true, false);
                    if (!string.IsNullOrEmpty(outputMessage))
                    {
                        Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "Stop Error Message: " + outputMessage);
                    }
                    // Waits a fixed second after the stop before the delete is issued.
                    System.Threading.Thread.Sleep(1000);
                    string deleteArgs2 = "delete \"" + this.TraceSessionName + "\" -ets";
                    outputMessage = CtxUtils.LaunchProcess(logmanApp, deleteArgs2, true, false);
                    if (!string.IsNullOrEmpty(outputMessage))
                    {
                        // Not reporting the error on the console, as we may get "The instance name passed was not recognized as valid by a WMI data provider.", which is OK.
                        Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "Delete Error Message2: " + outputMessage);
                    }

                }
                else
                {
                    // Older Windows has only the prefixed session, so it is stopped and then
                    // deleted by that name, with the same one-second pause.
                    string stopArgs = "stop \"" + autoSessionName + "\"";
                    string outputMessage = CtxUtils.LaunchProcess(logmanApp, stopArgs, true, false);
                    if (!String.IsNullOrEmpty(outputMessage))
                    {
                        Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "Stop Error Message: " + outputMessage);
                    }
                    System.Threading.Thread.Sleep(1000);
                    string deleteArgs = "delete \"" + autoSessionName + "\"";
                    outputMessage = CtxUtils.LaunchProcess(logmanApp, deleteArgs, true, false);
                    if (!String.IsNullOrEmpty(outputMessage))
                    {
                        Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "Delete Error Message: " + outputMessage);
                    }
                }

                // Reached once the commands have been issued, whatever logman printed, so Stop
                // returns true for any session that was found.
                this.IsRunning = false;
                Utility.TraceLine(MethodInfo.GetCurrentMethod().Name, "CDF Trace collection stopped");
                retVal = true;
            }
            else
            {
                Utility.TraceError(MethodInfo.GetCurrentMethod().Name, "Trace session {0} doesn't exist", this.TraceSessionName);
            }

            return retVal;
        }
    }
}
