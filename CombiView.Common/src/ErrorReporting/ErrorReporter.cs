using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.CombiView.ErrorReporting
{
    /// <summary>This class manages the error reports for a given instrument.  It keeps a list of the most
    /// recent error messages which are written to the error log and/or displayed in the error log
    /// indicator in the status bar. When a new message arrives the class determines the correct sort
    /// order based on the time (latest gets the index 0) and inserts the new error report into the 
    /// correct location in the list. The size of the list is set to 100 to contain enough useful error
    /// reports for problem resolution.</summary>
    public class ErrorReporter : IErrorReporter
    {
        #region Constants
        /// <summary>
        /// Once the list holds this many reports, each accepted report evicts the oldest one.
        /// </summary>
        private const int MaxErrorReports = 100;
        #endregion

        #region Private Fields

        /// <summary>
        /// The list is kept sorted by DateAndTime in descending order: index 0 is the newest and
        /// the last index is the oldest.
        /// </summary>
        private ObservableCollection<IErrorReport> errorReports;
        private ReadOnlyObservableCollection<IErrorReport> readOnlyErrorReports;
        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="ErrorReporter"/> class.</summary>
        public ErrorReporter()
        {
            // Create the list of error reports.
            errorReports = new ObservableCollection<IErrorReport>();
            // Consumers get change notifications through the read-only wrapper but cannot alter
            // the list.
            readOnlyErrorReports = new ReadOnlyObservableCollection<IErrorReport>(errorReports);
        }
        #endregion

        #region Public Properties

        /// <summary>Gets the read only collection of error reports.</summary>
        public ReadOnlyObservableCollection<IErrorReport> ErrorReports
        {
            get
            {
                return readOnlyErrorReports;
            }
        }

        /// <summary>Gets a value indicating whether the user can clear the error reports using
        /// the message console. This may be disabled by a derived class for some reason.</summary>
        public virtual bool CanClearErrorReports
        {
            get
            {
                // ClearReports does not check this flag itself, so callers must consult it.
                return true;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>Adds the error report.</summary>
        /// <param name="errorReport">The error report to add.</param>
        public void AddErrorReport(IErrorReport errorReport)
        {
            // Validate the parameter.
            if (errorReport == null)
            {
                throw new ArgumentNullException("errorReport", "The error report cannot be null.");
            }

            // The simplest case. Since the list is an ordered list, the new error will always be automatically put at position 0.
            if (errorReports.Count == 0)
            {
                errorReports.Add(errorReport);

                return;
            }

            // If the list is full, we can exit the routine  and do not add the error report if the new error
            // report is older than the oldest report in the list. Otherwise we remove the last (oldest) entry.
            if (errorReports.Count == MaxErrorReports)
            {
                // When the list is full, a report strictly older than the oldest is dropped. One
                // with the same time as the oldest is kept and evicts it. For example, with the
                // oldest at 10:00, a 9:59 report is dropped and a 10:00 report is accepted.
                int index = errorReports.Count - 1;

                if (errorReport.DateAndTime.CompareTo(errorReports[index].DateAndTime) < 0)
                {
                    return;
                }

                // The oldest report is removed before insertion, so the count never exceeds the
                // cap. At least 99 reports remain, so index 0 is still valid below.
                errorReports.RemoveAt(index);
            }

            // Second easy case: The new error is younger than the younget one in the list. It will also be
            // automatically inserted at position 0. In this case we can exit the routine.
            if (errorReport.DateAndTime.CompareTo(errorReports[0].DateAndTime) >= 0)
            {
                // The test is ">=", so a report with the same time as the newest goes in front of
                // it.
                errorReports.Insert(0, errorReport);

                return;
            }

            // Third easy case: The error is older than the last error. It will be automatically inserted
            // at the last position. In this case we can exit the routine.
            if (errorReport.DateAndTime.CompareTo(errorReports[errorReports.Count - 1].DateAndTime) < 0)
            {
                // A report strictly older than the oldest goes to the end.
                errorReports.Add(errorReport);

                return;
            }

            // The case where the inserted error has to be inserted somewhere in the middle. In this
            // case apply a binary search algorithm to find the position.
            int low = 0;
            // At this point the newest report is later than the new one and the oldest is not
            // later, so a slot strictly inside the list exists.
            int high = errorReports.Count - 1;

            bool done = false;

            while (!done)
            {
                int midpoint = low + ((high - low) / 2);

                // Worked example with times [10, 8, 6, 4] and a new report at 7: midpoint 1 holds
                // 8, and 7 is at least 6 at index 2, so the report is inserted at 2, giving [10,
                // 8, 7, 6, 4].
                int result = errorReport.DateAndTime.CompareTo(errorReports[midpoint].DateAndTime);

                // Older reports sit at higher indexes. Index midpoint + 1 always exists here,
                // because a report not older than the oldest cannot be older than the last
                // element.
                if (result < 0)
                {
                    // The new error is older than the error at the center so we have to search in the lower half.
                    // But before we can do that we need to take the first easy case in account: The error could be
                    // older than the last element in the lower half. This case is checked first.
                    if (errorReport.DateAndTime.CompareTo(errorReports[midpoint + 1].DateAndTime) >= 0)
                    {
                        // Place the report and we're done.
                        errorReports.Insert(midpoint + 1, errorReport);

                        done = true;
                    }
                    else
                    {
                        // The search moves toward higher, older indexes.
                        low = midpoint + 1;
                    }
                }
                else if (result == 0)
                {
                    // The new error is on the same time. Place it here and we're done.
                    errorReports.Insert(midpoint, errorReport);

                    // A report with an equal time is placed ahead of the matching one.
                    done = true;
                }
                else
                {
                    // The new error is younger than the error at the center so we have to search in the lower half.
                    // But before we can do that we need to take the first easy case in account: The error could be
                    // younger than the first element in the upper half. This case is checked first.
                    if (errorReport.DateAndTime.CompareTo(errorReports[midpoint - 1].DateAndTime) <= 0)
                    {
                        // Place the report and we're done.
                        errorReports.Insert(midpoint, errorReport);

                        // Index midpoint - 1 always exists in this branch, because the new report
                        // is earlier than the report at index 0.
                        done = true;
                    }
                    else
                    {
                        // The search moves toward lower, newer indexes.
                        high = midpoint - 1;
                    }
                }
            }
        }

        /// <summary>Removes the error report from the collection.</summary>
        /// <param name="errorReport">The error report to remove.</param>
        /// <returns>True if it is removed; otherwise false.</returns>
        public bool RemoveErrorReport(IErrorReport errorReport)
        {
            // Validate the parameter.
            if (errorReport == null)
            {
                throw new ArgumentNullException("errorReport", "The error report cannot be null.");
            }

            // Check to see if the report is in the collection.
            if (!errorReports.Contains(errorReport))
            {
                // A report not in the list raises ArgumentException instead of returning false.
                // Both this check and the removal use the reports' equality.
                throw new ArgumentException("The reporter does not contain the error report.", "errorReport");
            }

            return errorReports.Remove(errorReport);
        }

        /// <summary>Removes the error report from the collection.</summary>
        /// <param name="index">The index of the error report.</param>
        public void RemoveErrorReportAt(int index)
        {
            // Validate the parameter.
            if (index < 0 || index >= errorReports.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // Later reports shift down by one, so indexes held by callers become stale.
            errorReports.RemoveAt(index);
        }

        /// <summary>Clears the error reports. Derived classes should override this method to affect the clearing
        /// of the report on devices/instruments.</summary>
        public virtual void ClearReports()
        {
            // Only the local list is cleared. The collection raises a Reset change notification.
            errorReports.Clear();
        }
        #endregion
    }

}
