using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.SRWireless.PacketGen;
using MathWorks.MATLAB.NET.Arrays;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Xml;
using System.IO;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Interaction logic for PacketGeneratorWindow.xaml
    /// </summary>
    public partial class PacketGeneratorWindow : Window, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Generates an 802.11ac 80+80 waveform.
        /// </summary>
        /// <param name="path">Path to where the waveform file will be saved.</param>
        /// <param name="filename">Name of the waveform file.</param>
        /// <param name="version">Version to save the waveform file as.</param>
        /// <param name="packetLength">Packet length of the data packet in bytes.</param>
        /// <param name="mcsNum">MCS index number.</param>
        /// <param name="guardInterval">Guard interval to use.</param>
        /// <param name="packetEncoding">Packet encoding to use.</param>
        /// <param name="stbcState">STBC spatial streams to use.</param>
        /// <param name="interPacketGap">Interpacket Gap to use.</param>
        /// <param name="numStreams">Number of spatial streams.</param>
        /// <param name="rfGateTimingMode">RF Gate Timing mode.</param>
        /// <param name="address1">Address 1.</param>
        /// <param name="address2">Address 2.</param>
        /// <param name="address3">Address 3.</param>
        /// <param name="address4">Address 4.</param>
        /// <returns>MatlabError object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch the generic exception to display an error message to the customer.")]
        public MatlabError Generate80p80AcWaveform(string path, string filename, string version, int packetLength, int mcsNum, string guardInterval, PacketEncoding packetEncoding, StbcState stbcState, int interPacketGap, int numStreams, RFGateTimingMode rfGateTimingMode, string address1, string address2, string address3, string address4)
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;

            // The packet format array is built before the try block, so if
            // CreateAc80p80PacketFormat throws, the character arrays created above are not
            // disposed by the finally block.
            var packetLengthArray = CreateAc80p80PacketFormat(packetLength, interPacketGap, mcsNum, guardInterval, numStreams, packetEncoding, stbcState, rfGateTimingMode);

            var addressArray = CreateAddress(address1, address2, address3, address4);

            // Each generator call receives this window wrapped in an MWObjectArray, so the engine
            // gets a reference back to the window during generation. The wrapper is disposed in
            // finally on both the success and the failure path.
            var packetgenDotNetInstance = new MWObjectArray(this);
            try
            {
                // The first argument, 1, asks the engine for a single output, the error struct
                // read from errorArray[0].
                MWArray[] errorArray = this.packetGenerator.Generate80p80MimoPacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                return new MatlabError((MWStructArray)errorArray[0]);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and rethrown, so callers still receive them; only errors
                // the engine itself reports come back as a MatlabError.
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", ex);
                throw;
            }
            finally
            {
                // The MATLAB arrays wrap memory that is outside the managed heap, so they are
                // disposed explicitly in finally rather than left for the garbage collector.
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetLengthArray.Dispose();
                addressArray.Dispose();
                packetgenDotNetInstance.Dispose();
            }
        }

        /// <summary>
        /// Generates an 802.11ax SISO waveform.
        /// </summary>
        /// <param name="path">Path to where the waveform file will be saved.</param>
        /// <param name="filename">Name of the waveform file.</param>
        /// <param name="version">Version to save the waveform file as.</param>
        /// <param name="packetLength">Packet length of the data packet in bytes.</param>
        /// <param name="mcsNum">MCS index number.</param>
        /// <param name="bandwidth">Bandwidth</param>
        /// <param name="guardInterval">Guard interval to use.</param>
        /// <param name="packetEncoding">Packet encoding to use.</param>  
        /// <param name="interPacketGap">Interpacket Gap to use.</param>
        /// <param name="rfGateTimingMode">RF Gate Timing mode.</param>
        /// <param name="address1">Address 1.</param>
        /// <param name="address2">Address 2.</param>
        /// <param name="address3">Address 3.</param>
        /// <param name="address4">Address 4.</param>
        /// <param name="mpduMaxSize">Ampdu Max Size</param>        
        /// <param name="nominalPacketPadding">Nominal Packet Padding</param>        
        /// <returns>MatlabError object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch the generic exception to display an error message to the customer.")]
        public MatlabError GenerateSisoAxWaveform(string path, string filename, string version, int packetLength, int mcsNum, int bandwidth, string guardInterval, PacketEncoding packetEncoding, int interPacketGap, RFGateTimingMode rfGateTimingMode, string address1, string address2, string address3, string address4, int mpduMaxSize, int nominalPacketPadding)
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;

            var packetLengthArray = CreateSisoAxPacketFormat(packetLength, interPacketGap, mcsNum, bandwidth, guardInterval, packetEncoding, rfGateTimingMode, mpduMaxSize, nominalPacketPadding);

            // The caller's address4 is always replaced with DefaultMacAddress1, so the value
            // passed for it has no effect on 802.11ax files.
            address4 = DefaultMacAddress1;
            var addressArray = CreateAddress(address1, address2, address3, address4);

            var packetgenDotNetInstance = new MWObjectArray(this);
            try
            {
                MWArray[] errorArray;
                // MCS 0 to 9 use the standard generator. Any other value, including negatives and
                // values above 9, goes to the 1024-QAM generator, so the range of mcsNum must be
                // checked before this call.
                if (mcsNum >= 0 && mcsNum <= 9) {
                    errorArray = this.packetGenerator.GenerateSisoAxPacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    return new MatlabError((MWStructArray)errorArray[0]);
                }
                else {
                    errorArray = this.packetGenerator.GenerateSisoAx_Qam1024_PacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    return new MatlabError((MWStructArray)errorArray[0]);
                }
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", ex);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetLengthArray.Dispose();
                addressArray.Dispose();
                packetgenDotNetInstance.Dispose();
            }
        }

        /// <summary>
        /// Generates an 802.11be SISO waveform.
        /// </summary>
        /// <param name="path">Path to where the waveform file will be saved.</param>
        /// <param name="filename">Name of the waveform file.</param>
        /// <param name="version">Version to save the waveform file as.</param>
        /// <param name="packetLength">Packet length of the data packet in bytes.</param>
        /// <param name="mcsNum">MCS index number.</param>
        /// <param name="bandwidth">Bandwidth</param>
        /// <param name="guardInterval">Guard interval to use.</param>
        /// <param name="packetEncoding">Packet encoding to use.</param>  
        /// <param name="interPacketGap">Interpacket Gap to use.</param>
        /// <param name="rfGateTimingMode">RF Gate Timing mode.</param>
        /// <param name="address1">Address 1.</param>
        /// <param name="address2">Address 2.</param>
        /// <param name="address3">Address 3.</param>
        /// <param name="address4">Address 4.</param>
        /// <param name="mpduMaxSize">Ampdu Max Size</param>        
        /// <param name="nominalPacketPadding">Nominal Packet Padding</param>        
        /// <returns>MatlabError object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch the generic exception to display an error message to the customer.")]
        public MatlabError GenerateSisoBeWaveform(string path, string filename, string version, int packetLength, int mcsNum, int bandwidth, string guardInterval, PacketEncoding packetEncoding, int interPacketGap, RFGateTimingMode rfGateTimingMode, string address1, string address2, string address3, string address4, int mpduMaxSize, int nominalPacketPadding)
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;

            var packetLengthArray = CreateSisoBePacketFormat(packetLength, interPacketGap, mcsNum, bandwidth, guardInterval, packetEncoding, rfGateTimingMode, mpduMaxSize, nominalPacketPadding);

            // As in the 802.11ax path, address4 is always forced to DefaultMacAddress1 and the
            // argument is ignored.
            address4 = DefaultMacAddress1;
            var addressArray = CreateAddress(address1, address2, address3, address4);

            var packetgenDotNetInstance = new MWObjectArray(this);
            try
            {
                MWArray[] errorArray;
                // The 802.11be path calls the same 802.11ax generators as GenerateSisoAxWaveform;
                // only the packet format built by CreateSisoBePacketFormat is different. MCS 0 to
                // 9 use the standard generator and every other value uses the 1024-QAM one.
                if (mcsNum >= 0 && mcsNum <= 9)
                {
                    errorArray = this.packetGenerator.GenerateSisoAxPacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    return new MatlabError((MWStructArray)errorArray[0]);
                }
                else {
                    errorArray = this.packetGenerator.GenerateSisoAx_Qam1024_PacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    return new MatlabError((MWStructArray)errorArray[0]);
                }
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", ex);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetLengthArray.Dispose();
                addressArray.Dispose();
                packetgenDotNetInstance.Dispose();
            }
        }

        /// <summary>
        /// Generates an 802.11b waveform.
        /// </summary>
        /// <param name="path">Path to where the waveform file will be saved.</param>
        /// <param name="filename">Name of the waveform file.</param>
        /// <param name="version">Version to save the waveform file as.</param>
        /// <param name="packetLength">Packet length of the data packet in bytes.</param>
        /// <param name="dataRate">Data rate to use.</param>
        /// <param name="preambleType">Preamble type to use.</param>
        /// <param name="interPacketGap">Interpacket Gap to use</param>
        /// <param name="rfGateTimingMode">RF Gate Timing mode.</param>
        /// <param name="address1">Address 1.</param>
        /// <param name="address2">Address 2.</param>
        /// <param name="address3">Address 3.</param>
        /// <param name="address4">Address 4.</param>
        /// <returns>MatlabError object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch the generic exception to display an error message to the customer.")]
        public MatlabError GenerateBWaveform(string path, string filename, string version, int packetLength, string dataRate, string preambleType, int interPacketGap, RFGateTimingMode rfGateTimingMode, string address1, string address2, string address3, string address4)
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;

            var packetLengthArray = CreateSisoBPacketFormat(packetLength, interPacketGap, dataRate, preambleType, rfGateTimingMode);

            var addressArray = CreateAddress(address1, address2, address3, address4);

            var packetgenDotNetInstance = new MWObjectArray(this);
            try
            {
                var errorArray = this.packetGenerator.GenerateBPacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);

                // Dispose MWObjects used to avoid memory leak.
                packetgenDotNetInstance.Object = null;
                var error = new MatlabError((MWStructArray)errorArray[0]);

                foreach (MWArray returnValue in errorArray)
                {
                    returnValue.Dispose();
                }

                errorArray = null;
                return error;
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", ex);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetLengthArray.Dispose();
                addressArray.Dispose();
                packetgenDotNetInstance.Dispose();
            }
        }

        /// <summary>
        /// Generates a Bluetooth (Packet Type-A) waveform.
        /// </summary>
        /// <param name="path">Path to where the waveform file will be saved.</param>
        /// <param name="filename">Name of the waveform file.</param>
        /// <param name="version">Version to save the waveform file as.</param>
        /// <param name="packetType">Packet type.</param>
        /// <param name="payloadLength">The length of the payload packet.</param>
        /// <param name="flow">Payload Header</param>
        /// <param name="arqn">Payload Header</param>
        /// <param name="seqn">Payload Header</param>
        /// <param name="logicalChannel">Payload Header</param>
        /// <param name="logicalFlow">Payload Header</param>
        /// <param name="activeMemberAddress">Payload Header</param>
        /// <param name="packetRepetitionRate">The packet repetition rate.</param>
        /// <param name="bluetoothAddress">The six byte address of the packet object.</param>
        /// <param name="rfGateTimingMode">RF Gate Timing mode.</param>
        /// <returns>MatlabError object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch the generic exception to display an error message to the customer.")]
        public MatlabError GenerateBluetoothWaveform(string path, string filename, string version, BluetoothPacketType packetType, int payloadLength, int flow, int arqn, int seqn, int logicalChannel, int logicalFlow, int activeMemberAddress, int packetRepetitionRate, string bluetoothAddress, RFGateTimingMode rfGateTimingMode)
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;

            var packetLengthArray = CreateBluetoothPacketFormat(packetType, payloadLength, flow, arqn, seqn, logicalChannel, logicalFlow, activeMemberAddress, packetRepetitionRate, rfGateTimingMode);
            // Bluetooth classic passes the address as one character array; it does not use
            // CreateAddress or the four-address layout of the Wi-Fi generators.
            var addressArray = (MWCharArray)bluetoothAddress;
            var packetgenDotNetInstance = new MWObjectArray(this);
            try
            {
                MWArray[] errorArray;

                errorArray = this.packetGenerator.GenerateBTPacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                return new MatlabError((MWStructArray)(errorArray[0]));

            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", ex);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetLengthArray.Dispose();
                addressArray.Dispose();
                packetgenDotNetInstance.Dispose();
            }
        }

        /// <summary>
        /// Generates a Bluetooth EDR (Packet Type-A) waveform.
        /// </summary>
        /// <param name="path">Path to where the waveform file will be saved.</param>
        /// <param name="filename">Name of the waveform file.</param>
        /// <param name="version">Version to save the waveform file as.</param>
        /// <param name="packetType">Packet type.</param>
        /// <param name="payloadLength">The length of the payload packet.</param>
        /// <param name="flow">Payload Header</param>
        /// <param name="arqn">Payload Header</param>
        /// <param name="seqn">Payload Header</param>
        /// <param name="logicalChannel">Payload Header</param>
        /// <param name="logicalFlow">Payload Header</param>
        /// <param name="activeMemberAddress">Payload Header</param>
        /// <param name="packetRepetitionRate">The packet repetition rate.</param>
        /// <param name="bluetoothAddress">The six byte address of the packet object.</param>
        /// <param name="rfGateTimingMode">RF Gate Timing mode.</param>
        /// <returns>MatlabError object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch the generic exception to display an error message to the customer.")]
        public MatlabError GenerateBluetoothEdrWaveform(string path, string filename, string version, BluetoothPacketType packetType, int payloadLength, int flow, int arqn, int seqn, int logicalChannel, int logicalFlow, int activeMemberAddress, int packetRepetitionRate, string bluetoothAddress, RFGateTimingMode rfGateTimingMode)
        {
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var versionArray = (MWCharArray)version;

            // EDR builds its packet format with the same CreateBluetoothPacketFormat as classic
            // Bluetooth; only the generator call below is different.
            var packetLengthArray = CreateBluetoothPacketFormat(packetType, payloadLength, flow, arqn, seqn, logicalChannel, logicalFlow, activeMemberAddress, packetRepetitionRate, rfGateTimingMode);
            var addressArray = (MWCharArray)bluetoothAddress;
            var packetgenDotNetInstance = new MWObjectArray(this);
            try
            {
                MWArray[] errorArray;

                errorArray = this.packetGenerator.GenerateEDRPacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);

                return new MatlabError((MWStructArray)(errorArray[0]));
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", ex);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetLengthArray.Dispose();
                addressArray.Dispose();
                packetgenDotNetInstance.Dispose();
            }
        }

        /// <summary>
        /// Generates a Bluetooth LE (Packet Type-A) waveform.
        /// </summary>
        /// <param name="path">Path to where the waveform file will be saved.</param>
        /// <param name="filename">Name of the waveform file.</param>
        /// <param name="version">Version to save the waveform file as.</param>
        /// <param name="packetType">Packet Type (either Bluetooth LE or 2MBPS Bluetooth LE).</param>
        /// <param name="payloadLength">The length of the payload packet.</param>
        /// <param name="packetRepetitionRate">The packet repetition rate.</param>
        /// <param name="bluetoothLEAddress">The six byte address of the packet object.</param>
        /// <param name="rfGateTimingMode">RF Gate Timing mode.</param>
        /// <param name="blrCodingScheme">Layer Rates FEC Coding Scheme</param>
        /// <param name="crcCorrupted">Corrupt the CRC in the generated packet?</param>
        /// <returns>MatlabError object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We need to catch the generic exception to display an error message to the customer.")]
        public MatlabError GenerateBluetoothLEWaveform(string path, string filename, string version, BluetoothPacketType packetType, int payloadLength, int packetRepetitionRate, string bluetoothLEAddress, RFGateTimingMode rfGateTimingMode, BleLRCodingScheme blrCodingScheme, bool crcCorrupted = false)
        {
            // The corrupted-CRC packet is first written as a separate file under this suffixed
            // name, then appended to the main file and deleted; the suffix only needs to differ
            // from the user's filename so both files can exist side by side.
            var modfilename = filename + "#CRC_CORRUPTED#";
            var pathArray = (MWCharArray)path;
            var filenameArray = (MWCharArray)filename;
            var modfilenameArray = (MWCharArray)modfilename;
            var versionArray = (MWCharArray)version;
            // The coding scheme is passed in for every LE packet type; whether ble and b2le use it
            // depends on CreateBluetoothLEPacketFormat and the engine.
            var packetLengthArray = CreateBluetoothLEPacketFormat(packetType, payloadLength, packetRepetitionRate, rfGateTimingMode, blrCodingScheme);
            var addressArray = (MWCharArray)bluetoothLEAddress;
            var packetgenDotNetInstance = new MWObjectArray(this);

            try
            {
                MWArray[] errorArray;
                // Only ble and b2le are tested explicitly; every other packet type, including the
                // classic and EDR values of the same enum, goes to the long-range generator.
                if (packetType == BluetoothPacketType.ble)
                {
                    // When crcCorrupted is set, errorArray is overwritten by the second call, so
                    // only the corrupted-packet generation's error is returned; an error from the
                    // first call is not reported here.
                    errorArray = this.packetGenerator.GenerateBlePacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    if (crcCorrupted == true)
                    {
                        // The same packet format array is reused with only the CRC flag switched
                        // to "True", so the appended packet matches the first in type, length,
                        // rate and address and differs only in its CRC. The flag is set after the
                        // first call so the first file keeps a valid CRC.
                        packetLengthArray[BLECrcCorruptedFieldName, 1] = "True";
                        errorArray = this.packetGenerator.GenerateBlePacketFile(1, pathArray, modfilenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    }
                } else if (packetType == BluetoothPacketType.b2le)
                {
                    errorArray = this.packetGenerator.Generate2lePacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    if (crcCorrupted == true)
                    {
                        packetLengthArray[BLECrcCorruptedFieldName, 1] = "True";
                        errorArray = this.packetGenerator.Generate2lePacketFile(1, pathArray, modfilenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    }
                }
                else //bluetooth Blr/LR
                {
                    errorArray = this.packetGenerator.GenerateBlrPacketFile(1, pathArray, filenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    if (crcCorrupted == true)
                    {
                        packetLengthArray[BLECrcCorruptedFieldName, 1] = "True";
                        errorArray = this.packetGenerator.GenerateBlrPacketFile(1, pathArray, modfilenameArray, packetLengthArray, addressArray, versionArray, packetgenDotNetInstance);
                    }
                }

                // combining it right here! needs to happen AFTER generation has finished
                if (crcCorrupted == true)
                {
                // The file paths are built by string concatenation with pathArray, so the path
                // passed in must already end with a directory separator; without it the name is
                // glued onto the last folder name and the file is not found.
                var originalFilePath = pathArray + filename + ".wvd";
                var modifiedFilePath = pathArray + modfilename + ".wvd";

                    // Append mode keeps the normal packet at the start of the file, so the result
                    // holds the good packet followed by the corrupted one. If the suffixed file is
                    // missing, FileStream throws, the error is logged and rethrown, and the main
                    // file stays as it was generated.
                    using (FileStream outputStream = new FileStream(originalFilePath, FileMode.Append, FileAccess.Write))
                    using (FileStream inputStream = new FileStream(modifiedFilePath, FileMode.Open))
                    {
                        int byteRead;
                        while ((byteRead = inputStream.ReadByte()) != -1)
                        {
                            outputStream.WriteByte((byte)byteRead);
                        }
                    }

                    // The suffixed waveform is deleted only after both streams are closed by the
                    // using blocks; deleting it earlier would fail while the input stream still
                    // has it open.
                    File.Delete(modifiedFilePath);

                    // update the xml descriptor
                    XmlDocument xmlDoc1 = new XmlDocument();
                    XmlDocument xmlDoc2 = new XmlDocument();
                    var descriptor1 = pathArray + filename + ".xml";
                    var descriptor2 = pathArray + modfilename + ".xml";
                    xmlDoc1.Load(descriptor1);
                    xmlDoc2.Load(descriptor2);

                    XmlNode root1 = xmlDoc1.DocumentElement;
                    XmlNode root2 = xmlDoc2.DocumentElement;
                    XmlNode sectionNode1 = root1.SelectSingleNode("CONTENTS/SectionInformation/Section/SubsectionLength");
                    XmlNode sectionNode2 = root2.SelectSingleNode("CONTENTS/SectionInformation/Section/SubsectionLength");

                    // The descriptor's SubsectionLength must describe the combined file, so it
                    // becomes the sum of both parts. For example, 1200 and 1200 give 2400.
                    // int.Parse throws on a non-numeric value, and a missing node gives null here
                    // and throws, so both descriptors must contain this element.
                    int subsectionLength1 = int.Parse(sectionNode1.InnerText);
                    int subsectionLength2 = int.Parse(sectionNode2.InnerText);
                    sectionNode1.InnerText = (subsectionLength1 + subsectionLength2).ToString();

                    // Only the main descriptor is saved. The suffixed descriptor is read just for
                    // its length and is removed next, so one waveform and one descriptor remain
                    // under the user's filename.
                    xmlDoc1.Save(descriptor1);

                    // remove the remaining descriptor
                    File.Delete(descriptor2);
                }

                return new MatlabError((MWStructArray)(errorArray[0]));
            }
            catch (Exception ex)
            {
                SRWApplet.LogException("CombiView SRW Waveform File Generator encountered the following error while creating a waveform file", ex);
                throw;
            }
            finally
            {
                pathArray.Dispose();
                filenameArray.Dispose();
                versionArray.Dispose();
                packetLengthArray.Dispose();
                addressArray.Dispose();
                packetgenDotNetInstance.Dispose();
            }
        }
    }
}
