/*
 * Reads the FTP user name and password from FtpSettings.xml in the process's current directory
 * through XmlSerializer. When the file is missing, unreadable or malformed, it falls back to the
 * field defaults.
 */
using System.Xml;
using System.Xml.Serialization;
using System.IO;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    /// <summary>
    /// FTP機能の設定
    /// </summary>
    public class FtpSettings
    {
        /// <summary>
        /// ユーザー
        /// </summary>
        public string User = "MT8870A";
        /// <summary>
        /// パスワード
        /// </summary>
        public string Password = "<ftp-password>";

        private FtpSettings() { }

        /// <summary>
        /// 設定を取得する。
        /// </summary>
        /// <returns></returns>
        public static FtpSettings GetSettings()
        {
            try
            {
                using (
                    var fs = new FileStream("FtpSettings.xml", FileMode.Open))
                {
                    XmlReaderSettings readerSettings = new XmlReaderSettings();
                    // DTDs are refused and no resolver is set, so parsing fetches no external
                    // entities or documents.
                    readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                    readerSettings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(fs, readerSettings))
                    {
                        XmlSerializer serializer = new XmlSerializer(
                            typeof(FtpSettings));
                        return (FtpSettings)serializer.Deserialize(reader);
                    }
                }
            }
            catch (System.Exception)
            {
                // 何か読み込めなかったらデフォルトでつくる。
            }
            // Every failure ends here, and callers cannot tell these defaults from a file that was
            // loaded.
            return new FtpSettings();
        }
    }
}
