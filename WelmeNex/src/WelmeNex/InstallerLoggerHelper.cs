using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;

namespace WelmeNex
{
    /// <summary>
    /// The installer's log, GALRIZOInstall.log in the temp folder. Entries are queued by Log and
    /// appended by a background writer thread.
    /// </summary>
    public static class InstallerLoggerHelper
    {
        private static BlockingCollection<string> queue = new BlockingCollection<string>();
        private static StreamWriter writer;
        private static Thread backgroundWriter;

        public static void Initialize()
        {
            writer = new StreamWriter(Path.Combine(Path.GetTempPath(), "GALRIZOInstall.log"), true);
            writer.AutoFlush = true;
        }

        public static void StartBackgroundWriter()
        {
            backgroundWriter = new Thread(() =>
            {
                foreach (string entry in queue.GetConsumingEnumerable())
                {
                    writer?.WriteLine(entry);
                }
            });
            backgroundWriter.IsBackground = true;
            backgroundWriter.Start();
        }

        /// <summary>
        /// Writes what is still queued, ends the writer thread and closes the log.
        /// </summary>
        public static void ShutDownBackgroundWriter()
        {
            queue.CompleteAdding();
            backgroundWriter?.Join();
            foreach (string entry in queue)
            {
                writer?.WriteLine(entry);
            }
            writer?.Dispose();
            writer = null;
            backgroundWriter = null;
            queue = new BlockingCollection<string>();
        }

        public static void Log(LogType type, string message)
        {
            queue.TryAdd(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + type + ": " + message);
        }
    }
}
