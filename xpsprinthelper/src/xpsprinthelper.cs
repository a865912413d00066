using System;
using System.Runtime.InteropServices; // needed for kernel32 functions in handling poiped data to the spooler (default to the helper)
using System.Diagnostics;  
using System.Xml;
using System.Windows;
using System.Windows.Xps.Packaging;
using System.Windows.Controls;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using xpsprinthelper.Helper;

namespace xpsprinthelper
{
    /// <summary>
    /// Entry point. Optional first argument is a spool file path, or "-" to read the document from
    /// standard input; optional second argument is the printer name. With no arguments nothing is
    /// printed or deleted.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // declare variables
            bool blPrintSuccess = false;
            string sTemp;
            HelperFunctions printhelper = new HelperFunctions();
            
            // An empty string here means no file argument; the argument count check below then
            // skips all processing.
            sTemp = (args.Length >= 1) ? args[0] : "";
            // extract the piped spool file from process standard input to the xps
            if (sTemp.Equals("-"))
            {       // if piped from process data input stream 
                    // to a temporary xps file path
                sTemp = printhelper.GetSpoolFileFromPipe();
            }
            // Saved so the value can be put back once processing ends, whether or not a file was
            // handled.
            string sHomeDrive = Environment.GetEnvironmentVariable("HOMEDRIVE");
            Environment.SetEnvironmentVariable("HOMEDRIVE", null); // prevent process from expanding UNC paths in document
            if (args.Length >= 1)
            {
                if (System.IO.File.Exists(sTemp) == true)       // check file exists
                {
                    try
                    {
                        // loads the xps (raw xps data) file and reads it xml data to findout 
                        // findout if print preview flag is set
                        using (XpsDocument xpsDocument = new XpsDocument(sTemp, FileAccess.Read))
                        {
                            // With no print ticket the document is neither previewed nor printed,
                            // but the cleanup below still deletes the file.
                            if (xpsDocument.FixedDocumentSequenceReader.PrintTicket != null)
                            {
                                ObrotroXpsPrintTicket printTicket =
                                    new ObrotroXpsPrintTicket(xpsDocument.FixedDocumentSequenceReader.PrintTicket.GetXmlStream(), printhelper.DebgFlags);
                                // Releases the package file before the same path is handed to the
                                // viewer or print writer; the using block then disposes an already
                                // closed document.
                                xpsDocument.Close();
                                if (printTicket.PrintPreview == true)
                                {   // Preview Document
                                    if (printhelper.DebgFlags > 2)
                                    {
                                        Trace.Write("Preview Flag is Set");
                                    }
                                    printhelper.PreviewDocument(sTemp);
                                }
                                else
                                {   // try print document - first check arguments passed in???
                                    // A single argument leaves the printer name empty, which
                                    // StartPrintDocument treats as the default queue.
                                    if (args.Length == 1)
                                    {   // only file name passed in
                                        blPrintSuccess = printhelper.PrintDocument("", sTemp);
                                    }
                                    else
                                    {   // printer name also 
                                        string sPrinterName = args[1];
                                        sPrinterName = sPrinterName.Replace(',', '"'); // restore comma's in printer names
                                        blPrintSuccess = printhelper.PrintDocument(sPrinterName, sTemp);
                                    }
                                    // False means no queue was chosen or a print exception was
                                    // caught, so the user gets a preview instead; the file is
                                    // deleted only after that preview returns.
                                    if (blPrintSuccess == false)
                                    {   // if print fails then now preview 
                                        if (printhelper.DebgFlags > 2)
                                        {
                                            Trace.Write("An Error Occured while printing - Previewing File", sTemp);
                                        }
                                        printhelper.PreviewDocument(sTemp);
                                    }
                                }
                            }
                        }

                        // cleanup
                        if ((System.IO.File.Exists(sTemp) == true) && (printhelper.DebgFlags <= 3))        // check file exists
                        {   // have previewed or printed it now remove it
                            // Only reached with debug flags of 3 or less; at 4 and above the
                            // temporary file is left on disk.
                            Thread.Sleep(1000);         // - delay before doing deletion
                            FileHelper.SafeDelete(sTemp, printhelper.DebgFlags);
                            if (printhelper.DebgFlags >= 1)
                            {
                                Trace.Write("Deleted File", sTemp);
                            }

                        }
                    }
                    catch (Exception e)
                    {
                        if (printhelper.DebgFlags > 2)
                        {
                            Trace.Write(e.Message, "Main Exception");
                            System.Windows.Forms.MessageBox.Show(e.Message, sTemp);
                        }
                        // delete file 
                        if (System.IO.File.Exists(sTemp) == true)
                        {
                            // Unlike the normal path, this deletes the file whatever the debug
                            // flags are.
                            FileHelper.SafeDelete(sTemp, printhelper.DebgFlags);
                        }
                    }
                }
                else
                {
                    Trace.Write("File Not Found", sTemp);
                }
            }
            // restore the "HomeDrive" variable after file processing complete --
            // else the Microsoft print subsystem WILL fail:
            Environment.SetEnvironmentVariable("HOMEDRIVE", sHomeDrive);
}
}
 
/// <summary>
/// Reads the preview setting from a print ticket by text search rather than by schema parsing.
/// </summary>
class ObrotroXpsPrintTicket
{
    string privateNamespace;
    string ptPreview;
    string ptYes;
    bool m_PrintPreview;

    /// <summary>
    /// This constructor only sets the namespace; PrintPreview stays false and no ticket is read.
    /// </summary>
    public ObrotroXpsPrintTicket()
    {
        privateNamespace = "http://schemas.vendor.example/cps/2007/08/printing/XpsUpd";
    }

    /// <summary>
    /// Sets PrintPreview when any child of the ticket root contains "ctx:JobPreview" followed later
    /// in the same child by "ctx:Yes".
    /// </summary>
    public ObrotroXpsPrintTicket(Stream printTicketDocument, uint dbgflg)
    {
        if (dbgflg > 2)
        {
            Trace.WriteLine("Print ticket Document Enter");
        }
        this.ptPreview = "ctx:JobPreview";
        this.ptYes = "ctx:Yes";
        this.m_PrintPreview = false;
        this.privateNamespace = "http://schemas.vendor.example/cps/2007/08/printing/XpsUpd";
        // Rewinds the stream so Load sees the whole ticket even if it was read before.
        printTicketDocument.Seek(0, SeekOrigin.Begin);

        XmlDocument doc = new XmlDocument();
        // With no resolver, no external DTDs or entities are fetched while loading.
        doc.XmlResolver = null;
        doc.Load(printTicketDocument);
        if (dbgflg >= 4)
        {
            // At debug level 4 or above the ticket is written to the current working directory,
            // replacing any earlier copy.
            doc.Save("PrintTicket.XML");
        }

        XmlNode childNode;
        System.Collections.IEnumerator xmlEnumerator = doc.DocumentElement.GetEnumerator();
        while (xmlEnumerator.MoveNext())
        {
            childNode = (XmlNode)xmlEnumerator.Current;
            // Ordinal match on the literal prefix "ctx"; a ticket that binds the same namespace to
            // another prefix is not detected.
            int previewIndex = childNode.OuterXml.IndexOf(this.ptPreview, 0, StringComparison.Ordinal);
            if (-1 != previewIndex)
            {
                int yesIndex = childNode.OuterXml.IndexOf(this.ptYes, previewIndex + this.ptPreview.Length, StringComparison.Ordinal);
                if (-1 != yesIndex)
                {
                    if (dbgflg > 2)
                    {
                        Trace.Write("Preview Flag is set");
                    }
                    // Once set, later children never clear the flag back to false.
                    this.m_PrintPreview = true;
                }
            }
        }
        if (dbgflg > 2)
        {
            Trace.WriteLine("Print ticket Document Leave");
        }
    }
    public bool PrintPreview
    {
        get
        {
            return this.m_PrintPreview;
        }
        set
        {
            this.m_PrintPreview = value;
        }
    }

    public string PrivateNamespace
    {
        get
        {
            return privateNamespace;
        }
        set
        {
            privateNamespace = value;
        }
    }
}

/// <summary>
/// Spool, preview and print helpers. DebgFlags levels: 1 traces deletions, above 2 adds verbose
/// tracing and message boxes, 4 keeps temp files, 5 lets print exceptions reach the caller.
/// </summary>
public class HelperFunctions
{
    /// <summary>
    /// IO API Definitions as inside C# we cannot do OS 
    /// API Call inside store file copy
    /// </summary>
    [DllImport("kernel32", SetLastError = true)]
    protected static extern IntPtr GetStdHandle(int nStdHandle);

    [DllImport("kernel32", SetLastError = true)]
    protected static extern IntPtr CreateFile(string FileName,
                            uint DesiredAccess, uint ShareMode,
                            uint SecurityAttributes, uint CreationDisposition,
                            uint FlagsAndAttributes, int hTemplateFile);

    [DllImport("kernel32", SetLastError = true)]
    protected static extern bool CloseHandle(IntPtr hObject);

    [DllImport("kernel32", SetLastError = true)]
    protected unsafe extern static bool ReadFile(IntPtr hFile, void* pBuffer,
                                  int NumberOfBytesToRead, int* pNumberOfBytesRead,
                                  int Overlapped);

    [DllImport("kernel32", SetLastError = true)]
    protected unsafe extern static bool WriteFile(IntPtr hFile, void* pBuffer,
                                   int NumberOfBytesToWrite, int* pNumberOfBytesWritten,
                                   int Overlapped);

    private uint uDebugFlags;   // varaibles for debug logging

    /// <summary>
    /// Class Property accessors
    /// </summary>
    public uint DebgFlags
    {
        get 
        { 
            return uDebugFlags; 
        }
        set
        {
            uDebugFlags = value;
        }
    }

    /// <summary>
    /// Constructors for clas initialiser
    /// </summary>
    public HelperFunctions()
    {   // class to help in C# spool printing functions
        // Debug flags stay 0 when the registry key or value is absent.
        GetDebugFlags();
    }

    /// <summary>
    /// Class spool handling procedures
    /// </summary>
    unsafe public string GetSpoolFileFromPipe()
    {   // Piped print data uses parent process standard input stream
        // need to pull out input stream into temporry file in xps extention 

        // get OS Api to get Standard input stream
        IntPtr hPipe = GetStdHandle(-10);   // r/o access to pring data stream

        // Open the temporary file for writing - create file with .xps extention
        string sTempFile1 = Path.GetTempFileName();
        // The .xps extension lets the shell open verb in PreviewDocument choose a viewer for the
        // file.
        string sTempFile2 = System.IO.Path.ChangeExtension(sTempFile1, "xps");
        // GENERIC_WRITE, no sharing, CREATE_ALWAYS, so an existing file at this path is
        // overwritten.
        IntPtr hFile = CreateFile(sTempFile2, 0x40000000, 0, 0, 2, 0, 0);
        // delete original file - notused now
        File.Delete(sTempFile1);

        // start reading the pipe and writing to the file
        int nBufferLength = 65536;      // size of each input chunck
        // Pinned so the buffer address stays fixed while native ReadFile and WriteFile use it.
        fixed (byte* buf = new byte[nBufferLength])
        {
            Int32 bytesRead = 0;
            Int32 bytesWritten = 0;
            Int32 dwLastError = 0;
            do
            {
                // Each pass writes whatever the read returned; on broken pipe the read returns 0
                // bytes, the empty write succeeds and the loop ends. A read of 0 bytes without an
                // error (end of a redirected file) ends it too. Any other read error stops the
                // copy.
                bytesRead = 0;
                bytesWritten = 0;
                if (!ReadFile(hPipe, buf, nBufferLength, &bytesRead, 0))
                {   // stop on any read error other than the broken pipe at end of job
                    dwLastError = Marshal.GetLastWin32Error();
                    if (dwLastError != 0x6d)    // not Broken Pipe
                        break;
                }
            } while (WriteFile(hFile, buf, bytesRead, &bytesWritten, 0) &&
                    (dwLastError != 0x6d) && bytesRead != 0); // do until end of pipe (No more data)
        }

        // Close the file
        CloseHandle(hFile);

        return sTempFile2;
    }
    
    public bool PreviewDocument(XpsDocument doc)
    {
        DocumentViewer dv = new DocumentViewer();
        dv.Document = doc.GetFixedDocumentSequence();
        doc.Close();
        return true;
    }

    /// <summary>
    /// Opens the file with its shell handler and blocks until the preview is judged closed. Always
    /// returns true; failures are only traced.
    /// </summary>
    public bool PreviewDocument(string DocName)
    {
        if (DebgFlags > 2)
        {
            Trace.WriteLine("Helper Preview Document Enter");
        }

        // new support XPS viewer
        ProcessStartInfo startInfo = new ProcessStartInfo
        {
            Verb = "open",
            FileName = DocName,
            UseShellExecute = true
        };
        // After the launched process exits, waits 15 s, then also waits on the first running
        // process named XPSViewer if there is one. No process is started when a running viewer
        // takes the file.
        Process xpsProcess = Process.Start(startInfo);
        xpsProcess?.WaitForExit();
        
        // check and wait for XPSViewer process to end
        Thread.Sleep(15000);
        try
        {
            Process[] xpsViewer = Process.GetProcessesByName("XPSViewer");
            if (xpsViewer.Length >= 1)
            {   // wait for end of the viewer process
                xpsViewer[0].WaitForExit();
            }

            if (DebgFlags > 2)
            {
                Trace.WriteLine("Helper::Preview Document Leave");
            }
        }
        catch (Exception e)
        {
            Trace.Write(e.GetType().Name, "Helper::PreviewDocument - General Error");
        }

        return true;
    }

    /// <summary>
    /// Reads DWORD value "XPS" under the PrintDebugFlags key in HKLM into DebgFlags.
    /// </summary>
    private void GetDebugFlags()
    {
        // Read the local reg key to get the Debug Log Flags settings
        // key will be 0 if not defined (no debug error logging will be enabled)
        // Open the key and return the default value for key 

        // open the Xps settings from Reg Key
        try
        {
            RegistryKey xpskey = Registry.LocalMachine.OpenSubKey(@"Software\Obrotro\ICA Client\PrintDebugFlags");
            if (xpskey != null)
            {

                try
                {
                    // Throws IOException when the value does not exist, which is reported as not
                    // available.
                    xpskey.GetValueKind("XPS");
                    DebgFlags = Convert.ToUInt32(xpskey.GetValue("XPS"));
                    if (DebgFlags >= 1)
                    {
                        Trace.Write(DebgFlags.ToString(), "Helper::GetDebugFlags = ");
                    }
                }
                catch (System.IO.IOException e)
                {
                    Trace.Write(e.GetType().Name, "Helper::GetDebugFlags = XPS Reg key not avaliable");
                }
                catch (Exception e)
                {
                    Trace.Write(e.GetType().Name, "Helper::GetDebugFlags = XPS Reg key ERROR");
                }
            }
        }
        catch (System.Security.SecurityException e)
        {
            Trace.Write(e.GetType().Name, "Helper::GetDebugFlags = PintDebugFlags Reg key - Access Denied");
        }
        catch (Exception e)
        {
            Trace.Write(e.GetType().Name, "Helper::GetDebugFlags = PintDebugFlags Reg key - Error");
        }

    }

    /// <summary>
    /// Returns the job wait limit in minutes from value "Interval"; 0 when the key or value is
    /// missing or unreadable. Example: 3 gives a 3 minute limit, about 90 polls at 2 s.
    /// </summary>
    private uint GetTimeInterval()
    {
        uint interval = 0;
        uint iRet = 0;

        // open the Xps settings from Reg Key
        try
        {
            RegistryKey xpskey = Registry.LocalMachine.OpenSubKey(@"Software\Obrotro\ICA Client\XPSPrintHelper");
            if (xpskey != null)
            {

                try
                {
                    xpskey.GetValueKind("Interval");
                    interval = Convert.ToUInt32(xpskey.GetValue("Interval"));
                    if (DebgFlags >= 1)
                    {
                        Trace.Write(DebgFlags.ToString(), "Helper::GetTimeInterval = ");
                    }
                }
                catch (System.IO.IOException e)
                {
                    Trace.Write(e.GetType().Name, "Helper::GetTimeInterval = XPS Reg key not avaliable");
                    return iRet;
                }
                catch (Exception e)
                {
                    Trace.Write(e.GetType().Name, "Helper::GetTimeInterval = XPS Reg key ERROR");
                    return iRet;
                }
            }
        }
        catch (System.Security.SecurityException e)
        {
            Trace.Write(e.GetType().Name, "Helper::GetDebugFlags = GetTimeInterval Reg key - Access Denied");
            return iRet;
        }
        catch (Exception e)
        {
            Trace.Write(e.GetType().Name, "Helper::GetDebugFlags = GetTimeInterval Reg key - Error");
            return iRet;
        }
        return interval;
    }

    /// <summary>
    /// Returns true when a queue was chosen, not when the job printed; tracking errors are traced
    /// and still return true.
    /// </summary>
    public bool StartPrintDocument(string PrinterName, string FileName)
    {
        // Do the printer port print job

        bool blFoundPrinter = false;
        System.Printing.PrintQueue _pq = null;

        System.Printing.LocalPrintServer _pserver = new System.Printing.LocalPrintServer();
        // find the Printer Queue
        //
        // if printer blank "" we will assume default printer
        //
        if ((PrinterName == null) || (PrinterName.Length < 3))
        {
            // Names shorter than 3 characters, including "" and null, select the default queue.
            blFoundPrinter = true;
            _pq = _pserver.DefaultPrintQueue;
        }//if
        else
        {
            System.Printing.EnumeratedPrintQueueTypes[] enumerationFilter = new[]{
            System.Printing.EnumeratedPrintQueueTypes.Local,
            System.Printing.EnumeratedPrintQueueTypes.Connections};

            System.Printing.PrintQueueCollection printQueuesOnLocalPrintServer =
                _pserver.GetPrintQueues(enumerationFilter);

            foreach (System.Printing.PrintQueue pq in printQueuesOnLocalPrintServer)
            {
                // First case-insensitive match on the full name among local and connected queues
                // wins.
                if (string.Compare(PrinterName, pq.FullName, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    blFoundPrinter = true;
                    _pq = pq;
                    if (DebgFlags > 2)
                        Trace.Write(_pq.Name, "Helper::PrintDocument found printer");
                    break;
                }//if
            }//for
        }//else

        if (_pq != null)
        {

            _pq.CurrentJobSettings.Description = "Obrotro XPS Print Document";
            // Create XPS WRITER
            System.Windows.Xps.XpsDocumentWriter writer = System.Printing.PrintQueue.CreateXpsDocumentWriter(_pq);
            // Prepare XPS WRITER to write XPS - print the document
            writer.Write(FileName, System.Windows.Xps.XpsDocumentNotificationLevel.ReceiveNotificationEnabled);

            // Track the print job in a loop      
            Thread.Sleep(5000);      // delay before doing any job status inspection
            try
            {
                // Job tracking is skipped for raw-only queues.
                if (_pq.IsRawOnlyEnabled == false)
                {
                    //// Track the print job in a loop.
                    System.Printing.PrintSystemJobInfo job = GetMostRecentlySubmittedJob(_pq);

                    // The newest job on the queue is taken as this document's job; null when the
                    // queue holds none.
                    if (null != job)
                    {
                        // add a time limit into the polling loop
                        uint interval = GetTimeInterval();
                        // 0 means no limit: polling continues until the job is printed or deleted.
                        if (interval == 0)
                        {
                            PollForJobCompletion(job, TimeSpan.FromSeconds(2), TimeSpan.MaxValue);
                        }
                        else
                        {
                            TimeSpan iTimeOutValue = TimeSpan.FromMinutes(interval);
                            PollForJobCompletion(job, TimeSpan.FromSeconds(2), iTimeOutValue);
                        }
                    }//if	
                }//Printer is not in Raw Mode
            }
            catch (System.Printing.PrintSystemException e)
            {   
                if (DebgFlags > 1)
                    Trace.Write(e.Message, "Helper::PrintDocument Print Q exception");
            }
        }//if

        if (blFoundPrinter == false)
        {
            if (DebgFlags > 2)
                Trace.Write(PrinterName, "Helper::PrintDocument printer NOT found ");
            System.Windows.Forms.MessageBox.Show("Helper::PrintDocument - printer NOT found - Previewing Document " , PrinterName);

        }
        return (blFoundPrinter);
    }
    /// <summary>
    /// Wraps StartPrintDocument, shows print errors to the user and returns false for them.
    /// </summary>
    public bool PrintDocument(string PrinterName, string FileName)
    {
        string sTemp;
        bool blFoundPrinter = false;

        if (DebgFlags > 2)
        {
            Trace.Write("Helper::PrintDocument Enter");
        }

        // check for debug print mode
        if (DebgFlags >= 5)
        {   // Use debugger to step into code -- set flag in register = 7
            // At level 5 or above exceptions are not caught here and propagate to Main.
            blFoundPrinter = StartPrintDocument(PrinterName, FileName);
        }
        else
        {   // catch print exception and report to user
            // Exceptions will not work in debug mode as we break into debugger 
            try
            {
                blFoundPrinter = StartPrintDocument(PrinterName, FileName);
            }
            catch (System.Printing.PrintJobException e)
            {
                sTemp = string.Format("Helper::PrintDocument - Print Job Exception - ") + PrinterName;
                // Shows the inner exception text when the message points to one.
                if (e.Message.Contains("inner exception") == true)
                {
                    Trace.Write(e.InnerException.Message, PrinterName);
                    System.Windows.Forms.MessageBox.Show(e.InnerException.Message, sTemp);
                }
                else
                {
                    Trace.Write(e.Message, PrinterName);
                    System.Windows.Forms.MessageBox.Show(e.Message, sTemp);
                }
            }
            catch (System.Printing.PrintQueueException e)
            {
                sTemp = string.Format("Helper::PrintDocument - Printer Exception - ") + PrinterName;
                blFoundPrinter = false;
                Trace.Write(e.Message, PrinterName);
                System.Windows.Forms.MessageBox.Show(e.Message, sTemp);
            }
            catch (Exception e)
            {
                // Other exceptions are traced only, with no message box.
                sTemp = string.Format("Helper::PrintDocument - Exception - ") + e.GetType().Name;
                blFoundPrinter = false;
                Trace.Write(e.Message, "TitleBar");
            }
        }
        if (DebgFlags > 2)
        {
            Trace.Write("Helper::PrintDocument Leave");
        }
        return blFoundPrinter;
    }
    /// <summary>
    /// Helper methods to track print jobs
    /// </summary>
    static System.Printing.PrintSystemJobInfo
        GetMostRecentlySubmittedJob(System.Printing.PrintQueue queue)
    {
        if (queue == null)
        {
            throw new ArgumentNullException("queue");
        }

        // Strict greater-than keeps the first job seen when submission times tie.
        System.Printing.PrintSystemJobInfo jobInfo = null;
        DateTime greatestTimeSubmitted = DateTime.MinValue;
        foreach (System.Printing.PrintSystemJobInfo jobInfoLoop in queue.GetPrintJobInfoCollection())
        {
            if (jobInfoLoop.TimeJobSubmitted > greatestTimeSubmitted)
            {
                greatestTimeSubmitted = jobInfoLoop.TimeJobSubmitted;
                jobInfo = jobInfoLoop;
            }
        }

        return jobInfo;
    }

    /// <summary>
    /// Returns true once the job is printed or deleted, false when the timeout passes first.
    /// </summary>
    static bool PollForJobCompletion(
    System.Printing.PrintSystemJobInfo job,
    TimeSpan pollInterval,
    TimeSpan timeout)
    {
        if (job == null)
        {
            throw new ArgumentNullException("job");
        }

        DateTime startTime = DateTime.Now;
        // TimeSpan.MaxValue is never reached, so the loop then ends only on job state.
        while (DateTime.Now - startTime < timeout)
        {
            // Sleeps before the first check, so at least one poll interval always passes.
            Thread.Sleep(pollInterval);
            job.Refresh();

            if (job.IsPrinted || job.IsDeleted)
            {
                return true;
            }
        }
        return false;
    }

}
}
