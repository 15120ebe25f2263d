using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.CombiView.ErrorReporting
{
    /// <summary>The type to use when reporting an error in the system to the <see cref="ErrorReporter"/>.</summary>
    public class ErrorReport : IErrorReport
    {
        #region Private Fields

        private ErrorReportLevel level;
        private string summary;
        private DateTime dateAndTime;
        private string errorCode;
        private List<IErrorInformation> errorInformation;
        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="ErrorReport"/> class.</summary>
        /// <param name="level">The level of the message.</param>
        /// <param name="summary">The reason for the report being created.</param>
        /// <param name="dateAndTime">The time (local) of the report.</param>
        /// <param name="errorCode">A unique code that indicates the origin of the error.</param>
        public ErrorReport(ErrorReportLevel level, string summary, DateTime dateAndTime, string errorCode)
        {
            this.level = level;
            this.summary = summary;
            // ErrorReporter orders reports by this value, newest first. It is documented as local
            // time, so all reports need the same kind of time for the ordering to be meaningful.
            this.dateAndTime = dateAndTime;
            this.errorCode = errorCode;

            // Detailed information starts empty and grows only through AddErrorInformation.
            errorInformation = new List<IErrorInformation>();
        }

        /// <summary>Initializes a new instance of the <see cref="ErrorReport"/> class.</summary>
        /// <param name="level">The level of the message.</param>
        /// <param name="summary">The reason for the report being created.</param>
        /// <param name="dateAndTime">The time (local) of the report.</param>
        public ErrorReport(ErrorReportLevel level, string summary, DateTime dateAndTime)
            : this(level, summary, dateAndTime, string.Empty)
        {
        }
        #endregion

        #region Public Properties

        /// <summary>Gets the report level.</summary>
        public ErrorReportLevel Level
        {
            get
            {
                return level;
            }
        }

        /// <summary>Gets the summary.</summary>
        public string Summary
        {
            get
            {
                return summary;
            }
        }

        /// <summary>Gets the date and time of the error being reported.</summary>
        public DateTime DateAndTime
        {
            get
            {
                return dateAndTime;
            }
        }

        /// <summary>Gets the error code that indicates the originating point of the reported error.</summary>
        public string ErrorCode
        {
            get
            {
                return errorCode;
            }
        }

        /// <summary>Gets the detailed information.</summary>
        public ReadOnlyCollection<IErrorInformation> ErrorInformation
        {
            get
            {
                // A new wrapper is made on each call, but it views the live list. Information
                // added later therefore shows up in wrappers obtained earlier.
                return new ReadOnlyCollection<IErrorInformation>(errorInformation);
            }
        }
        #endregion

        #region Public Methods

        /// <summary>Adds detailed information to the error.</summary>
        /// <param name="errorInformation">The information.</param>
        public void AddErrorInformation(IErrorInformation errorInformation)
        {
            // The argument is appended as given, with no null check and no duplicate check.
            this.errorInformation.Add(errorInformation);
        }
        #endregion
    }
}
