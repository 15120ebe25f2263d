/*
 * Exception for a VISA timeout, built from a finished message or from a format string with
 * arguments.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException
{
    public class CvVisaTimeoutException : Exception
    {
        public CvVisaTimeoutException(string message) : base(message)
        {
        }

        /// <summary>
        /// string.Format throws FormatException if the format refers to more arguments than list
        /// holds.
        /// </summary>
        public CvVisaTimeoutException(string format, params string[] list) : base(string.Format(format, list))
        {
        }
    }
}
