/*
 * Wraps System.Diagnostics.EventLog to create, remove and write to a custom log and its sources.
 * Every method passes the log name through FormatLogName, which returns it unchanged, and builds
 * source names with FormatSourceName, so writing must use the same log and source pair used when
 * creating.
 */
using System.Diagnostics;

namespace Selsato.Analise
{
    public static class EventLogHelper
    {
        static string FormatLogName(string logName)
        {
            return logName; 
        }

        /// <summary>
        /// Sources are namespaced per log, e.g. "Selsato.Analise" and "Extrator" give
        /// "Selsato.Analise=&gt;Extrator".
        /// </summary>
        public static string FormatSourceName(string logName, string sourceName)
        {
            return FormatLogName(logName) + "=>" + sourceName;
        }

        public static void WriteMessage(string logName, string sourceName, string message)
        {
            logName = FormatLogName(logName);
            sourceName = FormatSourceName(logName, sourceName);
            // The source name here is the combined form, so it must match one registered by
            // CreateSource with the same two names for the entry to reach the custom log.
            EventLog.WriteEntry(sourceName, message, EventLogEntryType.Information);
        }

        public static void CreateLog(string logName)
        {
            logName = FormatLogName(logName);
            if (!EventLog.Exists(logName))
            {
                // Registering a source named after the log creates the log itself, since EventLog
                // has no separate call for creating a log.
                EventLog.CreateEventSource(logName, logName);
            }
        }

        public static void RemoveLog(string logName)
        {
            logName = FormatLogName(logName);
            if (EventLog.Exists(logName))
            {
                EventLog.Delete(logName);
            }
        }

        public static void CreateSource(string logName, string sourceName)
        {
            logName = FormatLogName(logName);
            sourceName = FormatSourceName(logName, sourceName);
            // The log must exist before a source can be attached to it; CreateLog does nothing
            // when it already does.
            CreateLog(logName);
            if (!EventLog.SourceExists(sourceName))
            {
                EventLog.CreateEventSource(sourceName, logName);
            }
        }

        public static void RemoveSource(string logName, string sourceName)
        {
            logName = FormatLogName(logName);
            sourceName = FormatSourceName(logName, sourceName);
            if (EventLog.SourceExists(sourceName))
            {
                EventLog.DeleteEventSource(sourceName);
            }
        }
    }
}
