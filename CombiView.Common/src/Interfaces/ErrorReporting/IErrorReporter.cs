/*
 * Holds an observable, read-only list of error reports, with a flag and a method for clearing
 * them.
 */
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting
{
    public interface IErrorReporter
    {
        ReadOnlyObservableCollection<IErrorReport> ErrorReports { get; }

        bool CanClearErrorReports { get; }

        void ClearReports();
    }
}
