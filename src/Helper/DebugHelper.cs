/*
 * Appends timestamped single-line entries to one log file per day next to the program, and for
 * errors can also show a message box through NotifHelper. All writes go through WriteLog under one
 * lock, and a failed write is only echoed to the console, so logging never throws to its caller.
 */
using System;
using System.IO;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    /// <summary>
    /// Writes one line per event or error to logs\yyyyMMdd.log in the program's folder.
    /// </summary>
    public static class DebugHelper
    {
        private static readonly object Lock = new object();

        public static string LogFolder => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs");

        public static void ErrorLog(string category, string className, string methodName, Exception ex,
            bool showMessage = true, string message = null, bool showDetail = true)
        {
            // The exception's full ToString, with type, message and stack trace, is logged even
            // when no message box follows.
            WriteLog(category, "ERROR", $"{className}.{methodName}: {ex}");
            if (!showMessage)
                return;

            // A given message replaces the default text; the exception message is appended after a
            // blank line unless showDetail is false.
            var msg = message ?? $"Terjadi kesalahan pada proses {category}.";
            if (showDetail)
                msg += "\n\n" + ex.Message;
            new NotifHelper().MsgBoxError(msg);
        }

        public static void EventLog(string category, string status, string text)
        {
            WriteLog(category, status, text);
        }

        private static void WriteLog(string category, string status, string text)
        {
            try
            {
                var now = DateTime.Now;
                // Carriage returns are removed and newlines become " | " so each entry stays on
                // one line; a null text leaves only the timestamp and tags.
                var line = $"{now:yyyy-MM-dd HH:mm:ss} [{category}] [{status}] " +
                           text?.Replace("\r", "").Replace("\n", " | ") + Environment.NewLine;
                // The lock keeps entries from different threads of this process from interleaving;
                // the file name uses the same now as the timestamp, so an entry always lands in
                // the file of its own date.
                lock (Lock)
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(Path.Combine(LogFolder, now.ToString("yyyyMMdd") + ".log"), line);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
        }
    }
}
