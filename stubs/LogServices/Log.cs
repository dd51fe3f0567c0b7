// Stand-in for the maker's logging library (namespace LogServices), which can't be had here.
// It holds only the members the program calls. Entries are kept in memory until Flush appends
// them to LogName, one line each: yyyy/MM/dd-HH.mm.ss:type:message. What is still held when the
// process ends is flushed then.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace LogServices
{
    public enum eloglevel
    {
        debug,
        info,
        error,
        fatal,
        LogLevelInfo = info,
        LogLevelError = error
    }

    public enum elogprofile { custom }

    public enum elogwhere { file }

    public enum elogquotaformat { none, size }

    public enum elogperiod { day }

    public enum elognameformat { simple }

    public enum elogheaderlevel { info }

    public class Log
    {
        private static readonly string[] TypeNames = { "debug", "info", "error", "fatal" };
        private static readonly List<string> Entries = new List<string>();

        static Log()
        {
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Flush();
        }

        public static string LogPath { get; set; }
        public static string LogName { get; set; }
        public static elogprofile Profile { get; set; }
        public static string ProcessName { get; set; }
        public static eloglevel LogLevel { get; set; }
        public static elogwhere LogWhere { get; set; }
        public static elogquotaformat LogQuotaFormat { get; set; }
        /// <summary>
        /// In kilobytes; with the size quota a file past it is started afresh on the next flush.
        /// </summary>
        public static int LogSizeMax { get; set; }
        public static elogperiod LogPeriod { get; set; }
        public static elognameformat LogNameFormat { get; set; }

        /// <summary>
        /// Sets the defaults: every level is kept and nothing is written until LogName is set.
        /// </summary>
        public void Init()
        {
            LogLevel = eloglevel.debug;
            LogQuotaFormat = elogquotaformat.none;
        }

        public static void LogThis(string message)
        {
            LogThis(message, eloglevel.info);
        }

        public static void LogThis(string message, eloglevel level)
        {
            if (level < LogLevel)
                return;
            string line = DateTime.Now.ToString("yyyy/MM/dd-HH.mm.ss", CultureInfo.InvariantCulture)
                + ":" + TypeNames[(int)level] + ":" + message;
            lock (Entries)
            {
                Entries.Add(line);
            }
        }

        public static void LogHeader(string header, elogheaderlevel level)
        {
            LogThis("==== " + header + " ====", eloglevel.info);
            Flush();
        }

        /// <summary>
        /// Appends the entries held so far to LogName; without a LogName they stay in memory.
        /// </summary>
        public static void Flush()
        {
            lock (Entries)
            {
                if (string.IsNullOrEmpty(LogName) || Entries.Count == 0)
                    return;
                if (LogQuotaFormat == elogquotaformat.size && File.Exists(LogName)
                    && new FileInfo(LogName).Length > LogSizeMax * 1024L)
                    File.Delete(LogName);
                File.AppendAllLines(LogName, Entries);
                Entries.Clear();
            }
        }
    }
}
