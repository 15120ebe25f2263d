/*
 * Exception for VISA command errors, built either from a finished message or from a command and
 * its reply.
 */
using System;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException
{
    /// <summary>
    /// Exception for a visa format error
    /// </summary>
    public class CvVisaException : Exception
    {
        public CvVisaException(string command, string res) 
            : base(CreateMessageText(command, res))
        {
        }

        public CvVisaException(string message) : base(message)
        {
        }

        /// <summary>
        /// Only the command goes into the text, so command "X" gives
        /// "VisaFormatException:command[X]".
        /// </summary>
        private static string CreateMessageText(string command, string res)
        {
            return string.Format("VisaFormatException:command[{0}]", command);
        }
    }
}
