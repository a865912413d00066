/*
 * Deletes a file. If the delete throws an IOException, it asks Windows to remove the file at the
 * next reboot instead, and traces both steps when the debug level is one or higher.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;

namespace xpsprinthelper.Helper
{
    class FileHelper
    {
        #region kernel32 imports

        [DllImport("Kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
        static extern bool MoveFileEx(string lpExistingFileName, IntPtr lpNewFileName, uint dwFlags);

        #endregion kernal32 imports

        public static bool DeleteFileAfterReboot(string lpExistingFileName)
        {
            return MoveFileEx(lpExistingFileName, IntPtr.Zero, 4); // MOVEFILE_DELAY_UNTIL_REBOOT = 0x00000004
        }

        public static void SafeDelete(string lpExistingFileName, uint DebugFlags)
        {
            try
            {
                System.IO.File.Delete(lpExistingFileName);
            }
            catch (IOException e)
            {
                // Only an IOException, such as a file still held open, falls back to deletion at
                // reboot; other exceptions reach the caller.
                if (DeleteFileAfterReboot(lpExistingFileName) == true)
                {
                    if (DebugFlags >= 1)
                    {
                        Trace.Write("Deleted File on reboot is set", lpExistingFileName);
                    }
                }
                // The exception message is traced whether or not scheduling the reboot deletion
                // succeeded.
                if (DebugFlags >= 1)
                    Trace.Write(e.Message, "file Io Exception");
            }
        }
    }
}
