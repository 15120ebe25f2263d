namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException  {
    using System;

    /// <summary>
    /// Communication abort abnormal end
    /// 通信異常終了
    /// </summary>
    public class CvVisaException : Exception {

        /// <summary>
        /// The message holds only the command, e.g. "FREQ?" gives
        /// "VisaFormatException:command[FREQ?]".
        /// </summary>
        private static string _CreateMessageText(string command, string res) {
            return string.Format("VisaFormatException:command[{0}]", command);
        }

        public CvVisaException(string command, string res)
            : base(_CreateMessageText(command, res)) {
        }

        public CvVisaException(string message)
         : base(message) {
        }
    }

    public class CvVisaResultFormatException : CvVisaException {
        public CvVisaResultFormatException(string command, string res)
            : base(command, res) {
        }
    }
    /// <summary>
    /// Tiimeout if you do not receive an ACK signal, or when reading results
    /// ACKが返ってこない、結果取得のタイムアウト時発生
    /// </summary>
    
    public class CvVisaTimeoutException : Exception{
        /// <summary>
        /// This derives from Exception, not CvVisaException, so a catch for CvVisaException does
        /// not catch timeouts.
        /// </summary>
        public CvVisaTimeoutException(string message)
         : base(message) { 
        }
        public CvVisaTimeoutException(string format,params string[] list)
        : base(string.Format(format, list))
        {
        }
    }

    /// <summary>
    /// System Error(Command does not exist, the target does not exist in the parameter, such as)
    /// # <参考>
    /// <synopsis>
    ///   ERROR? [ (Device Number) ]
    /// </synopsis>
    /// <description>
    /// Query error's generated, and clears the Error queue of the instrument.
    /// Error numbers have been allocated in order, and can be checked down by the history from the previous ones. If by a large number of error messages present in the Message or HTML format
    /// この命令は、エラーキューから最も古いエラーを読出し、器械のエラーキューをクリア
    /// され、発生したエラーを問い合わせる。エラー番号は順番に割り当てられるため、エラーを履歴に降順にチェック可能。Message または HTML 形式を
    /// 指定すると、詳細なエラー文字列がレスポンスメッセージに含まれる。
    /// </description>
    /// <returns_form>
    ///   (Error Number) , "(Error Message String)" , "(Error Parameter Message String)" , "(History Index Number)"
    /// </returns_form>
    /// </summary>
    public class CvVisaSystemError:CvVisaException {
        /// <summary>
        /// format goes through string.Format, so literal braces must be doubled or a
        /// FormatException is thrown.
        /// </summary>
        public CvVisaSystemError(string format,params string[] list)
            : base(string.Format(format , list)) {
        }
    }
    
    public class CvLicenceException : Exception {
        /// <summary>
        /// Also outside the CvVisaException family. The product name is shown in brackets in the
        /// message.
        /// </summary>
        public CvLicenceException(string product)
            : base(string.Format("There is not a license.[{0}]", product)) { 
        }
    }
}
