/*
 * Checks that ErrorReporter keeps its reports sorted newest first by timestamp, whatever order
 * they arrive in. It also checks that, once holding 100 reports, it rejects one older than all it
 * keeps, while a newer one evicts the oldest.
 */
using System;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Xunit;

namespace CombiView.Tests.Common
{
    public class ErrorReporterTests
    {
        private static readonly DateTime Start = new DateTime(2024, 1, 1, 10, 0, 0);

        /// <summary>
        /// Each summary names its minute, so the asserted order of summaries is the order of
        /// timestamps.
        /// </summary>
        private static ErrorReport Report(int minute)
        {
            return new ErrorReport(ErrorReportLevel.Warning, "at " + minute, Start.AddMinutes(minute));
        }

        [Fact]
        public void ReportsAreKeptNewestFirstWhateverOrderTheyArrive()
        {
            var reporter = new ErrorReporter();
            foreach (int minute in new[] { 4, 10, 6, 8, 1, 7 })
            {
                reporter.AddErrorReport(Report(minute));
            }

            Assert.Equal(new[] { "at 10", "at 8", "at 7", "at 6", "at 4", "at 1" }, reporter.ErrorReports.Select(r => r.Summary));
        }

        [Fact]
        public void AFullReporterDropsOlderReportsAndEvictsTheOldestForNewerOnes()
        {
            var reporter = new ErrorReporter();
            for (int minute = 1; minute <= 100; minute++)
            {
                reporter.AddErrorReport(Report(minute));
            }

            // With minutes 1 to 100 held, minute 0 is dropped and minute 200 pushes out minute 1,
            // leaving 200 first and 2 last.
            reporter.AddErrorReport(Report(0));
            reporter.AddErrorReport(Report(200));

            Assert.Equal(100, reporter.ErrorReports.Count);
            Assert.Equal("at 200", reporter.ErrorReports.First().Summary);
            Assert.Equal("at 2", reporter.ErrorReports.Last().Summary);
        }
    }
}
