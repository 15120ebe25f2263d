/*
 * Describes one reported error: its severity level, summary, timestamp and error code, plus a
 * read-only list of detail items such as text or lists.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting
{
    public interface IErrorReport
    {
        ErrorReportLevel Level { get; }

        string Summary { get; }

        DateTime DateAndTime { get; }

        string ErrorCode { get; }

        ReadOnlyCollection<IErrorInformation> ErrorInformation { get; }
    }
}
