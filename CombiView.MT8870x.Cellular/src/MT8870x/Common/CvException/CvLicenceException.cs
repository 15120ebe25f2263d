/*
 * Exception for a missing product license; the product name ends the message in square brackets.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException
{
    public class CvLicenceException : Exception
    {
        public CvLicenceException(String product) : base(String.Format("There is not a license.[{0}]", product))
        {
        }
    }
}
