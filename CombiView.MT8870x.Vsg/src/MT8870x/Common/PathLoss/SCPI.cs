/*
 * Holds the shared VisaMain.SystemLanguage at SCPI while an instance is alive and puts the earlier
 * value back on Dispose. The constructor records the language in force and switches only if it
 * differs. Dispose writes the recorded value back only in that same case. An instance made while
 * another is live records SCPI, so only the outermost one restores anything.
 */
using System;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// PathLoss用のSCPIコマンドを提供するクラス
    /// </summary>
    public class SCPI : IDisposable
    {
        private bool _disposed;
        private VisaMain.eLanguage oldLang;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SCPI()
        {
            this.oldLang = VisaMain.SystemLanguage;
            if (this.oldLang != VisaMain.eLanguage.SCPI)
            {
                VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;
            }
            this._disposed = false;
        }

        /// <summary>
        /// このクラスが使用したリソースを解放する。
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// このクラスが使用したリソースを解放する。
        /// </summary>
        /// <param name="disposing">リソースが解放されているかを示す値</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose do nothing, so the language is restored at most
            // once.
            if (!this._disposed)
            {
                if (disposing)
                {
                    //  別のクラスハンドルでコマンドを利用している可能性があるので、
                    //  VisaMain.SystemLanguageをクリアしない。
                    if (this.oldLang != VisaMain.eLanguage.SCPI)
                    {
                        VisaMain.SystemLanguage = this.oldLang;
                    }
                }
                this._disposed = true;
            }
        }
    }
} // Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
