using System;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException
{
    /// <summary>
    /// Exception for a visa system error
    /// </summary>
    public class CvVisaSystemError : CvVisaException
    {
        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="format">Exceptionメッセージのフォーマット</param>
        /// <param name="list">Exceptionメッセージの引数</param>
        public CvVisaSystemError(string format, params string[] list) : base(string.Format(format, list))
        {
        }
    }
}
