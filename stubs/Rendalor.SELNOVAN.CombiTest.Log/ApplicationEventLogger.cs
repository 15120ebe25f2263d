// Stand-in for the outside Rendalor.SELNOVAN.CombiTest.Log library: only the members CombiView calls.
using System;
using System.Diagnostics;

namespace Rendalor.SELNOVAN.CombiTest.Log
{
    /// <summary>
    /// Writes to the application event log named by <c>log</c>, under the event source <c>source</c>.
    /// </summary>
    public class ApplicationEventLogger : IBaseLogger
    {
        private EventLog eventLog;
        private bool verbose;

        /// <param name="source">The event source, created in the log if it does not exist yet.</param>
        /// <param name="log">The event log name.</param>
        /// <param name="verbose">When true, every entry is also written to the trace listeners.</param>
        public ApplicationEventLogger(string source, string log, bool verbose)
        {
            this.verbose = verbose;
            try
            {
                if (!EventLog.SourceExists(source))
                {
                    EventLog.CreateEventSource(source, log);
                }

                this.eventLog = new EventLog(log) { Source = source };
            }
            catch (Exception e)
            {
                // Creating a source needs administrator rights; without them only the trace is written.
                Trace.WriteLine(e.Message);
            }
        }

        public void Log(Exception exception)
        {
            this.Write(exception.ToString(), EventLogEntryType.Error);
        }

        public void Log(string message)
        {
            this.Write(message, EventLogEntryType.Information);
        }

        public void Dispose()
        {
            if (this.eventLog != null)
            {
                this.eventLog.Dispose();
                this.eventLog = null;
            }
        }

        private void Write(string message, EventLogEntryType type)
        {
            if (this.verbose || this.eventLog == null)
            {
                Trace.WriteLine(message);
            }

            if (this.eventLog != null)
            {
                this.eventLog.WriteEntry(message, type);
            }
        }
    }
}
