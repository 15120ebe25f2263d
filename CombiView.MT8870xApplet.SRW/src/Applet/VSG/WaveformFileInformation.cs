/*
 * Reads a waveform file's version, comment and note through the instrument driver once, at
 * construction, and exposes them read-only. The constructor must store the driver before calling
 * ReadFileInformation, which uses it for every query. Valid becomes false only when the version
 * query fails. The later comment and note lookup can fail or be skipped and still leave the file
 * valid with empty text.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    using System;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

    public class WaveformFileInformation
    {
        private Mt8870xSrw mt8870xSrw;

        internal WaveformFileInformation(string filename, string relativeFilePath, Mt8870xSrw mt8870xSrw)
        {
            this.mt8870xSrw = mt8870xSrw;
            this.Filename = filename;
            this.ReadFileInformation(relativeFilePath);
        }

        #region Properties
        public bool Valid
        {
            get;
            private set;
        }

        public string Filename
        {
            get;
            private set;
        }

        public string Version
        {
            get;
            private set;
        }

        public string Comment
        {
            get;
            private set;
        }

        public string Note
        {
            get;
            private set;
        }

        #endregion Properties

        #region Private methods

        private void ReadFileInformation(string relativeFilePath)
        {
            try
            {
                // The path is wrapped in double quotes before it is sent to the version query.
                this.Version = this.mt8870xSrw.Vsg.Arb.GetFileVersion("\"" + relativeFilePath + "\"");
            }
            catch
            {
                this.Version = string.Empty;
                this.Comment = string.Empty;
                this.Note = string.Empty;
                this.Valid = false;
                return;
            }

            // On a GPIB session the comment and note query is skipped entirely.
            if (this.mt8870xSrw.SessionType().Equals(typeof(visa32cs.gpib)))
            {
                this.Comment = string.Empty;
                this.Note = string.Empty;
                this.Valid = true;
                return;
            }

            try
            {
                string s = this.mt8870xSrw.GetWaveformVersion(relativeFilePath, this.Version);
                // The reply must split on '!' into exactly three fields; for a reply like
                // v!"abc"!"def", Comment becomes abc and Note becomes def.
                string[] values = s.Split('!');
                if (values.Length == 3)
                {
                    this.Comment = values[1].Trim('"');
                    this.Note = values[2].Trim('"');
                    this.Valid = true;
                }
                else
                {
                    this.Comment = string.Empty;
                    this.Note = string.Empty;
                    this.Valid = true;
                }
            }
            catch (Exception)
            {
                this.Comment = string.Empty;
                this.Note = string.Empty;
                this.Valid = true;
            }
        }
        #endregion Private methods
    }
}
