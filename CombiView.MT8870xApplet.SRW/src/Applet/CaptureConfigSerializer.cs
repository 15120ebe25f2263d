using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Provides serialization to save or load a CaptureConfig object to and from a file.
    /// </summary>
    /// <example>
    /// The following example demonstrates loading a CaptureConfig structure from a file.
    /// <code region='Examples' lang='cs'>
    /// CaptureConfig defaults = new CaptureConfigSerializer().ReadFromFile(@"C:\defaults.capturepacket");
    /// </code>
    /// </example>
    internal class CaptureConfigSerializer : XmlSerializer
    {
        /// <summary>
        /// Constructs an instance of the CaptureConfigSerializer and registers this instance
        /// with an internal cache.
        /// </summary>
        public CaptureConfigSerializer() : base(typeof(CaptureConfig))
        {
        }

        /// <summary>
        /// Reads a CaptureConfig from a file.
        /// </summary>
        /// <param name="filePath">The path to the file from which to load a CaptureConfig</param>
        /// <returns>Returns a CaptureConfig that is loaded from the specified file path.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Trap all exceptions until we have dedicated exception objects for each type of error.")]
        public CaptureConfig ReadFromFile(string filePath)
        {
            // The file is closed on every path through explicit Close calls. An exception thrown
            // by CanDeserialize or the reader constructor would skip them.
            var fs = new FileStream(filePath, FileMode.Open, FileAccess.Read);
            var xr = new XmlTextReader(fs)
                         {
                             XmlResolver = null
                         };
            CaptureConfig config = null;

            // This checks only that the root element fits CaptureConfig. Content errors surface
            // from Deserialize and are rethrown after the file is closed.
            if (CanDeserialize(xr))
            {
                try
                {
                    config = (CaptureConfig) Deserialize(xr);
                }
                catch
                {
                    fs.Close();
                    throw;
                }
            }
            else
            {
                fs.Close();
                throw new FileLoadException("Cannot deserialize this file.  Check that the format is valid.");
            }
            fs.Close();
            return config;
        }

        /// <summary>
        /// Writes a CaptureConfig structure to a file.
        /// </summary>
        /// <param name="filePath">The path to the file to which the CaptureConfig will be written.  An existing file will be overwritten.</param>
        /// <param name="captureConfig">The captureConfig to write to the specified file.</param>
        public void WriteToFile(string filePath, CaptureConfig captureConfig)
        {
            // FileMode.Create truncates an existing file, so a failed serialize leaves it partly
            // written or empty.
            var fs = new FileStream(filePath, FileMode.Create);
            var xw = new XmlTextWriter(fs, Encoding.UTF8)
                         {
                             Formatting = Formatting.Indented
                         };
            try
            {
                Serialize(xw, captureConfig);            
            }
            catch
            {
                fs.Close();
                throw;
            }
            // Closing the underlying stream without flushing the XmlTextWriter may drop buffered
            // output.
            fs.Close();
        }
    }
}
