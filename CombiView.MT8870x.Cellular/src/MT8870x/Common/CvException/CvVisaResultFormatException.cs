namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException
{
    /// <summary>
    /// Thrown when a query reply has an unexpected format; the sent command and the reply go to the
    /// CvVisaException base.
    /// </summary>
    public class CvVisaResultFormatException : CvVisaException
    {
        /// <summary>
        /// Constructor for CvVisaResultFormatException class.
        /// </summary>
        /// <param name="command"> actual query command. </param>
        /// <param name="res"> actual query response. </param>
        public CvVisaResultFormatException (string command, string res) :
                        base(command,res)
        {
        }
    }
}
