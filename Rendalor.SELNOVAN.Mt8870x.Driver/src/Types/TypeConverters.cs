/**
	\file Types/TypeConverters.cs
	Internal TypeConverters.
*/
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Parses an error reply of the form code,description into a SystemError. Null and empty
    /// replies both give a SystemError built by its parameterless constructor. Any other malformed
    /// reply throws InvalidOperationException.
    /// </summary>
    internal class SystemErrorTypeConverter : TypeConverter
    {
        #region Type Converter

        /// <summary>
        /// Overrides base CanConvertFrom method to determine
        /// if a type can be converted within the context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are parsed by this converter. Other source types are left to the base
            // class.
            if (sourceType == typeof(string))
            {
                return true;
            }

            // The base TypeConverter accepts only InstanceDescriptor, so every other non-string
            // type gives false.
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the SystemError string to a SystemError object and returns. If the
        /// response is empty, then an object with no error is returned.
        /// </summary>
        /// <param name="context">Provides contextual description</param>
        /// <param name="culture">Locale specific information</param>
        /// <param name="value">SystemError string returned from the instrument</param>
        /// <returns>SystemError object containing data from the instrument</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Handle any errors resulting from a bad return value.
            if (value == null)
            {
                // A null reply is treated like an empty one rather than failing, so callers always
                // get an object back.
                return new SystemError();
            }

            if (value is string)
            {
                // save a local reference to the string
                string errorResponse = value as string;

                // need to have a valid error
                if (string.IsNullOrEmpty(errorResponse))
                {
                    // return an object w/o an error
                    return new SystemError();
                }
                else
                {
                    // remove the '\r' and '\n'
                    errorResponse = errorResponse.Trim('\r', '\n');

                    // split the string into tokens
                    string[] separatedToken = errorResponse.Split(',');

                    // Exactly one comma is allowed. A description that contains a comma makes
                    // three or more tokens, and a reply with no comma makes one; both are rejected
                    // here.
                    if (separatedToken.Length != 2)
                    {
                        throw new InvalidOperationException(string.Format("Unknown response: {0}", errorResponse));
                    }

                    // try parsing the code
                    int code = 0;
                    // int.TryParse uses the current culture, not the culture argument, and allows
                    // surrounding white space and a sign. For example, "-5,\"Text\"" gives code -5
                    // and the description "\"Text\"", with its quotes kept. Trim above only strips
                    // '\r' and '\n' from the ends, so a space after the comma stays in the
                    // description.
                    if (!int.TryParse(separatedToken[0], out code))
                    {
                        throw new InvalidOperationException(string.Format("Unknown response: {0}", errorResponse));
                    }

                    // get the description
                    string description = separatedToken[1];

                    // create the object
                    return new SystemError(code, description);
                }
            }

            // Non-string values go to the base converter, which throws NotSupportedException
            // unless given an InstanceDescriptor.
            return base.ConvertFrom(context, culture, value);
        }
        #endregion
    }

    /// <summary>
    /// Parses a reply of the form count,file,file,... into a WaveformInfo holding one
    /// WaveformFileInfo per file token. The leading count is skipped and never checked against the
    /// number of tokens that follow.
    /// </summary>
    internal class WaveformInfoTypeConverter : TypeConverter
    {
        #region Type Converter

        /// <summary>
        /// Overrides base CanConvertFrom method to determine
        /// if a type can be converted within the context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the WaveformInfo string to a WaveformInfo object and returns.
        /// </summary>
        /// <param name="context">Provides contextual description</param>
        /// <param name="culture">Locale specific information</param>
        /// <param name="value">WaveformInfo string returned from the instrument</param>
        /// <returns>WaveformInfo object containing data from the instrument</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Handle any errors resulting from a bad return value.
            if (value == null)
            {
                return new InstrumentInformation.WaveformInfo();
            }

            if (value is string)
            {
                // save a local reference to the string
                string waveformInfoResponse = value as string;

                // need to have a valid response
                if (string.IsNullOrEmpty(waveformInfoResponse))
                {
                    // return an empty object
                    return new InstrumentInformation.WaveformInfo();
                }
                else
                {
                    // split the string into tokens
                    string[] separatedToken = waveformInfoResponse.Split(',');

                    string path = string.Empty;
                    string directory = string.Empty;
                    int startIndex = 0;

                    // Either caught exception discards any files already added and returns an
                    // empty WaveformInfo. Other exceptions propagate to the caller.
                    try
                    {
                        // Example: the token " /dir/sub/name.ext\r\n" is trimmed to
                        // "/dir/sub/name.ext", giving path "/dir/sub/name" and directory "name".
                        // Each token needs a '.' after its last '/'. Otherwise Substring throws
                        // ArgumentOutOfRangeException, which the handlers below do not catch. A
                        // token with no '/' uses the whole text before the last '.' as the
                        // directory.
                        InstrumentInformation.WaveformInfo waveform = new InstrumentInformation.WaveformInfo();

                        // the first token only holds the number of elements; the actual tokens start at 1
                        for (int i = 1; i < separatedToken.Length; i++)
                        {
                            // remove the '\r' and '\n'
                            separatedToken[i] = separatedToken[i].Trim(new char[] { '\r', '\n', ' ' });

                            // index from 0 to the last index of the "." ignoring the extension
                            path = separatedToken[i];
                            
                            // get the start index
                            startIndex = path.LastIndexOf("/") + 1;

                            // Get the filename only
                            directory = path.Substring(startIndex, path.LastIndexOf(".") - startIndex);

                            // Get the path without the file extension
                            path = path.Substring(0, path.LastIndexOf("."));
                            
                            // add the item to the waveform object
                            waveform.AddWaveformFile(new InstrumentInformation.WaveformFileInfo(path, directory));
                        }

                        // A reply holding only the count returns an empty WaveformInfo, because
                        // the loop starts at index 1.
                        return waveform;
                    }
                    catch (IndexOutOfRangeException)
                    {
                        return new InstrumentInformation.WaveformInfo();
                    }
                    catch (FormatException)
                    {
                        return new InstrumentInformation.WaveformInfo();
                    }
                }
            }

            return base.ConvertFrom(context, culture, value);
        }
        #endregion
    }

    /// <summary>
    /// Parses one path loss table row: a frequency followed by 4, 8 or 24 loss values. The layout
    /// is chosen by the token count and by Mt8870x.MaxNumberOfPorts. In the 9- and 25-token
    /// layouts, 999.99 is turned into double.NaN.
    /// </summary>
    internal class PathLossTableEntryTypeConverter : TypeConverter
    {
        /// <summary>
        /// Sentinel meaning a port has no loss value. It is compared with exact double equality.
        /// That works because parsing "999.99" gives the same double as this literal. "999.990" and
        /// "9.9999E2" also match, but "999.98" does not.
        /// </summary>
        private const double NaNLoss = 999.99;

        #region Type Converter
        /// <summary>
        /// Overrides base CanConvertFrom method to determine
        /// if a type can be converted within the context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the path loss table entry string to a PathLossTableEntry object and returns.
        /// </summary>
        /// <param name="context">Provides contextual description</param>
        /// <param name="culture">Locale specific information</param>
        /// <param name="value">Path loss table entry string returned from the instrument</param>
        /// <returns>PathLossTableEntry object containing data from the instrument</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Handle any errors resulting from a bad return value.
            if (value == null)
            {
                throw new InvalidOperationException(string.Format("Unknown response: {0}", value));
            }

            if (value is string)
            {
                // save a local reference to the string
                string pathLossEntryResponse = value as string;

                // need to have a valid response to parse otherwise report an unknown response
                if (string.IsNullOrEmpty(pathLossEntryResponse))
                {
                    throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                }

                // remove the '\r' and '\n'
                pathLossEntryResponse = pathLossEntryResponse.Trim('\r', '\n');

                // split the string into tokens
                string[] separatedToken = pathLossEntryResponse.Split(',');

                // assume that a newer model is being used
                bool isNotJupiterHW = false;
                // Five tokens means a frequency plus four loss terms. Nine tokens means eight
                // losses, and twenty-five means twenty-four. isNotJupiterHW only selects the
                // five-token layout.
                if (separatedToken.Length == 5)
                {
                    isNotJupiterHW = true;
                }
                else if ((separatedToken.Length != 9) && (separatedToken.Length != 25))
                {
                    // Any other count throws. This includes a row with a trailing comma, which
                    // adds an empty token.
                    throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                }

                // deconstruct the tokens into readable numbers
                PathLossTableEntry pathLossTableEntry;
                
                // assume we have an old model
                if (isNotJupiterHW)
                {
                    // The four terms are passed to the constructor in swapped pairs, 2,1,4,3. For
                    // tokens "f,a,b,c,d" the entry is built from f, b, a, d, c. NumberStyles.Any
                    // with InvariantCulture always takes '.' as the decimal point, whatever the
                    // culture argument says. It also accepts exponents, signs, currency symbols
                    // and thousands separators. Commas never reach the parser, because the row was
                    // already split on them.
                    double frequency, lossTerm1, lossTerm2, lossTerm3, lossTerm4;
                    
                    // get the token into a double (frequency)
                    if (!double.TryParse(separatedToken[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out frequency))
                    {
                        throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                    }

                    // get the token into a double (loss term 1)
                    if (!double.TryParse(separatedToken[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out lossTerm1))
                    {
                        throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                    }

                    // get the token into a double (loss term 2)
                    if (!double.TryParse(separatedToken[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out lossTerm2))
                    {
                        throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                    }

                    // get the token into a double (loss term 3)
                    if (!double.TryParse(separatedToken[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out lossTerm3))
                    {
                        throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                    }
                    
                    // get the token into a double (loss term 4)
                    if (!double.TryParse(separatedToken[4], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out lossTerm4))
                    {
                        throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                    }

                    // create the object
                    pathLossTableEntry = new PathLossTableEntry(frequency, lossTerm2, lossTerm1, lossTerm4, lossTerm3);
                }
                else
                {
                    // With MaxNumberOfPorts set to Twelve, both 9- and 25-token rows are
                    // read into 24 losses. With any other setting, both go to the 8-loss path
                    // below. So the layout depends on this static setting as well as on the reply.
                    if (Mt8870x.MaxNumberOfPorts == Mt8870x.eMaxPortNumber.Twelve)
                    {
                        // A 9-token row fills loss1 to loss8 and sets loss9 to loss24 to
                        // double.NaN. NaN never equals NaNLoss, so those values pass the sentinel
                        // check unchanged. All losses reach the constructor in swapped pairs:
                        // loss2, loss1, loss4, loss3, and so on up to loss24, loss23.
                        double frequency, loss1, loss2, loss3, loss4, loss5, loss6, loss7, loss8, loss9, loss10, loss11, loss12, loss13, loss14, loss15, loss16, loss17, loss18, loss19, loss20, loss21, loss22, loss23, loss24;
                        
                        // Hid, UWB, 8100ac Hw
                        if (separatedToken.Length == 9)
                        {
                            // get the token into a double (Frequency(Hz))
                            if (!double.TryParse(separatedToken[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out frequency))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 1 or 5 loss(dB))
                            if (!double.TryParse(separatedToken[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss1))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 2 or 6 loss(dB))
                            if (!double.TryParse(separatedToken[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss2))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 3 or 7 loss(dB))
                            if (!double.TryParse(separatedToken[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss3))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 4 or 8 loss(dB))
                            if (!double.TryParse(separatedToken[4], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss4))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 9 loss(dB))
                            if (!double.TryParse(separatedToken[5], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss5))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 10 loss(dB))
                            if (!double.TryParse(separatedToken[6], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss6))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 11 loss(dB))
                            if (!double.TryParse(separatedToken[7], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss7))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 12 loss(dB))
                            if (!double.TryParse(separatedToken[8], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss8))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // the remaining ports are not available
                            loss9 = double.NaN;
                            loss10 = double.NaN;
                            loss11 = double.NaN;
                            loss12 = double.NaN;
                            loss13 = double.NaN;
                            loss14 = double.NaN;
                            loss15 = double.NaN;
                            loss16 = double.NaN;
                            loss17 = double.NaN;
                            loss18 = double.NaN;
                            loss19 = double.NaN;
                            loss20 = double.NaN;
                            loss21 = double.NaN;
                            loss22 = double.NaN;
                            loss23 = double.NaN;
                            loss24 = double.NaN;
                        }
                        // 12 Port Jupiter HW
                        else if (separatedToken.Length == 25)
                        {
                            // get the token into a double (Frequency(Hz))
                            if (!double.TryParse(separatedToken[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out frequency))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 1 loss(dB))
                            if (!double.TryParse(separatedToken[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss1))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 2 loss(dB))
                            if (!double.TryParse(separatedToken[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss2))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 3 loss(dB))
                            if (!double.TryParse(separatedToken[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss3))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 4 loss(dB))
                            if (!double.TryParse(separatedToken[4], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss4))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 5 loss(dB))
                            if (!double.TryParse(separatedToken[5], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss5))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 6 loss(dB))
                            if (!double.TryParse(separatedToken[6], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss6))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 7 loss(dB))
                            if (!double.TryParse(separatedToken[7], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss7))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 8 loss(dB))
                            if (!double.TryParse(separatedToken[8], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss8))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 9 loss(dB))
                            if (!double.TryParse(separatedToken[9], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss9))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 10 loss(dB))
                            if (!double.TryParse(separatedToken[10], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss10))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 11 loss(dB))
                            if (!double.TryParse(separatedToken[11], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss11))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 12 loss(dB))
                            if (!double.TryParse(separatedToken[12], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss12))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 13 loss(dB))
                            if (!double.TryParse(separatedToken[13], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss13))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 14 loss(dB))
                            if (!double.TryParse(separatedToken[14], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss14))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 15 loss(dB))
                            if (!double.TryParse(separatedToken[15], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss15))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 16 loss(dB))
                            if (!double.TryParse(separatedToken[16], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss16))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 17 loss(dB))
                            if (!double.TryParse(separatedToken[17], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss17))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 18 loss(dB))
                            if (!double.TryParse(separatedToken[18], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss18))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 19 loss(dB))
                            if (!double.TryParse(separatedToken[19], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss19))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 20 loss(dB))
                            if (!double.TryParse(separatedToken[20], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss20))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 21 loss(dB))
                            if (!double.TryParse(separatedToken[21], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss21))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 22 loss(dB))
                            if (!double.TryParse(separatedToken[22], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss22))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 23 loss(dB))
                            if (!double.TryParse(separatedToken[23], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss23))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }

                            // get the token into a double (Port 24 loss(dB))
                            if (!double.TryParse(separatedToken[24], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss24))
                            {
                                throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                            }
                        }
                        else
                        {
                            // This cannot be reached after the length checks above. The throw is
                            // still what lets the compiler treat every loss variable as definitely
                            // assigned at the constructor call below.
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // create the object
                        pathLossTableEntry = new PathLossTableEntry 
                            (
                            frequency,
                            loss2 != NaNLoss   ? loss2  : double.NaN,
                            loss1 != NaNLoss   ? loss1  : double.NaN,
                            loss4 != NaNLoss   ? loss4  : double.NaN,
                            loss3 != NaNLoss   ? loss3  : double.NaN,
                            loss6 != NaNLoss   ? loss6  : double.NaN,
                            loss5 != NaNLoss   ? loss5  : double.NaN,
                            loss8 != NaNLoss   ? loss8  : double.NaN,
                            loss7 != NaNLoss   ? loss7  : double.NaN,
                            loss10 != NaNLoss  ? loss10 : double.NaN,
                            loss9 != NaNLoss   ? loss9  : double.NaN,
                            loss12 != NaNLoss  ? loss12 : double.NaN,
                            loss11 != NaNLoss  ? loss11 : double.NaN,
                            loss14 != NaNLoss  ? loss14 : double.NaN,
                            loss13 != NaNLoss  ? loss13 : double.NaN,
                            loss16 != NaNLoss  ? loss16 : double.NaN,
                            loss15 != NaNLoss  ? loss15 : double.NaN,
                            loss18 != NaNLoss  ? loss18 : double.NaN,
                            loss17 != NaNLoss  ? loss17 : double.NaN,
                            loss20 != NaNLoss  ? loss20 : double.NaN,
                            loss19 != NaNLoss  ? loss19 : double.NaN,
                            loss22 != NaNLoss  ? loss22 : double.NaN,
                            loss21 != NaNLoss  ? loss21 : double.NaN,
                            loss24 != NaNLoss  ? loss24 : double.NaN,
                            loss23 != NaNLoss  ? loss23 : double.NaN
                            );
                    }
                    else
                    {
                        // Only tokens 0 to 8 are read here. A 25-token row that arrives on this
                        // path keeps its first eight losses and drops the other sixteen. As in the
                        // 12-port path, 999.99 becomes NaN and losses are passed in swapped pairs:
                        // 2,1,4,3,6,5,8,7.
                        double frequency, loss1, loss2, loss3, loss4, loss5, loss6, loss7, loss8;

                        // get the token into a double (Frequency(Hz))
                        if (!double.TryParse(separatedToken[0], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out frequency))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // get the token into a double (Port 1 loss(dB))
                        if (!double.TryParse(separatedToken[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss1))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // get the token into a double (Port 2 loss(dB))
                        if (!double.TryParse(separatedToken[2], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss2))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // get the token into a double (Port 3 loss(dB))
                        if (!double.TryParse(separatedToken[3], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss3))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // get the token into a double (Port 4 loss(dB))
                        if (!double.TryParse(separatedToken[4], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss4))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // get the token into a double (Port 5 loss(dB))
                        if (!double.TryParse(separatedToken[5], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss5))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // get the token into a double (Port 6 loss(dB))
                        if (!double.TryParse(separatedToken[6], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss6))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // get the token into a double (Port 7 loss(dB))
                        if (!double.TryParse(separatedToken[7], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss7))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // get the token into a double (Port 8 loss(dB))
                        if (!double.TryParse(separatedToken[8], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out loss8))
                        {
                            throw new InvalidOperationException(string.Format("Unknown response: {0}", pathLossEntryResponse));
                        }

                        // create the object
                        pathLossTableEntry = new PathLossTableEntry
                            (
                            frequency,
                            loss2 != NaNLoss ? loss2 : double.NaN,
                            loss1 != NaNLoss ? loss1 : double.NaN,
                            loss4 != NaNLoss ? loss4 : double.NaN,
                            loss3 != NaNLoss ? loss3 : double.NaN,
                            loss6 != NaNLoss ? loss6 : double.NaN,
                            loss5 != NaNLoss ? loss5 : double.NaN,
                            loss8 != NaNLoss ? loss8 : double.NaN,
                            loss7 != NaNLoss ? loss7 : double.NaN
                            );
                    }
                }

                // we are done; return the object
                return pathLossTableEntry;
            }

            return base.ConvertFrom(context, culture, value);
        }

        #endregion
    }

    /// <summary>
    /// Parses the system information reply into a SystemInfo. The reply has four fixed fields:
    /// software version, hostname, part number and serial number. These are followed by three
    /// counted lists of hardware versions, FPGA versions and hardware options.
    /// </summary>
    internal class SystemInfoTypeConverter : TypeConverter
    {
        #region Type Converter
        /// <summary>
        /// Overrides base CanConvertFrom method to determine
        /// if a type can be converted within the context.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="sourceType"></param>
        /// <returns></returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the SystemInfo string to a SystemInfo object and returns.
        /// </summary>
        /// <param name="context">Provides contextual description</param>
        /// <param name="culture">Locale specific information</param>
        /// <param name="value">SystemInfo string returned from the instrument</param>
        /// <returns>SystemInfo object containing data from the instrument</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Handle any errors resulting from a bad return value.
            if (value == null)
            {
                return new SystemInfo();
            }

            if (value is string)
            {
                // save a local reference to the string
                string systemInfoResponse = value as string;

                // need to have a response
                if (string.IsNullOrEmpty(systemInfoResponse))
                {
                    // return an object w/o any info
                    return new SystemInfo();
                }

                // remove the '\r' and '\n'
                systemInfoResponse = systemInfoResponse.Trim('\r', '\n');

                // split the string into tokens
                string[] separatedToken = systemInfoResponse.Split(',');

                // Tokens are positional. Tokens 0 to 3 are fixed strings. Index 4 holds the
                // hardware count N1, followed by N1 entries. Index 5+N1 holds the FPGA count N2,
                // followed by N2 entries. Index 6+N1+N2 holds the option count. Example: with N1 =
                // 2 and N2 = 1, hardware entries sit at 5 and 6, the FPGA count at 7, its entry at
                // 8, and the option count at 9. No field can contain a comma, since the reply was
                // split on commas.
                try
                {
                    // start deconstructing each token
                    string softwareVersion = separatedToken[0];
                    string hostname = separatedToken[1];
                    string partNumber = separatedToken[2];
                    string serialNum = separatedToken[3];

                    // optional tokens, holding hardware info
                    int numOfElements;
                    int tokenOffset = 0;
                    // elementOffset counts every list entry read so far. Each count token is
                    // therefore found after the entries of all the lists before it.
                    int elementOffset = 0;
                    Collection<HardwareInfo> hardwareVersion = new Collection<HardwareInfo>();

                    // The regex is not anchored, so any text before the first double quote is
                    // skipped. Group 1 is the quoted name including its quotes, which Trim('"')
                    // later removes. Group 2 is everything after the '/' that follows the name.
                    // For example, "\"Name\"/1.2/3" gives name Name and version 1.2/3.
                    tokenOffset = 4 + elementOffset;
                    // pattern matching the following structure
                    // ="VersionName"/VersionNumber
                    Regex regExHw = new Regex(@"(""[^""]*"")/(.*)");

                    // get the number of elements
                    numOfElements = int.Parse(separatedToken[tokenOffset]);
                    // A count of 0 skips the loop. A count larger than the tokens left runs past
                    // the array and ends in the IndexOutOfRangeException handler.
                    for (int i = 1; i <= numOfElements; i++)
                    {
                        // attempt to match the structure
                        Match match = regExHw.Match(separatedToken[tokenOffset + i]);

                        // An entry that does not match is skipped, but it still uses up its slot,
                        // because elementOffset is incremented either way.
                        if (match.Success)
                        {
                            GroupCollection regExGroup = match.Groups;

                            // there should ONLY be 3 matches
                            // NOTE: the 1st index is always the matched string itself, hence 3 not 2
                            if (regExGroup.Count == 3)
                            {
                                // add the hardware bit to the collection
                                hardwareVersion.Add(new HardwareInfo(regExGroup[1].Value.Trim('"'), regExGroup[2].Value));
                            }
                        }

                        // offset the next token yet to be deconstructed
                        elementOffset++;
                    }

                    Collection<FPGAInfo> fpgaVersion = new Collection<FPGAInfo>();
                    // Counting starts at 5, one past the hardware count token, plus all the
                    // hardware entries read above.
                    tokenOffset = 5 + elementOffset;
                    // pattern matching the following structure
                    // ="VersionName"/VersionNumber
                    Regex regExFPGA = new Regex(@"(""[^""]*"")/(.*)");

                    // get the number of elements
                    numOfElements = int.Parse(separatedToken[tokenOffset]);
                    for (int i = 1; i <= numOfElements; i++)
                    {
                        // attempt to match the structure
                        Match match = regExFPGA.Match(separatedToken[tokenOffset + i]);

                        if (match.Success)
                        {
                            GroupCollection regExGroup = match.Groups;

                            // there should ONLY be 3 matches
                            // NOTE: the 1st index is always the matched string itself, hence 3 not 2
                            if (regExGroup.Count == 3)
                            {
                                // add the FPGA bit to the collection
                                fpgaVersion.Add(new FPGAInfo(regExGroup[1].Value.Trim('"'), regExGroup[2].Value));
                            }
                        }

                        // offset the next token yet to be deconstructed
                        elementOffset++;
                    }

                    // optional tokens
                    Collection<HardwareOptionInfo> hardwareOption = new Collection<HardwareOptionInfo>();
                    // The option name runs up to the first '/'. Then come the quoted version name
                    // and everything after the next '/'. For example, "Opt/\"Name\"/1.0" gives
                    // Opt, Name and 1.0.
                    tokenOffset = 6 + elementOffset;
                    // pattern matching the following structure
                    // OptionName/"VersionName"/VersionNumber
                    Regex regExHwOption = new Regex(@"([^/]*)/(""[^""]*"")/(.*)");

                    // A non-numeric count ends in the FormatException handler. Any tokens after
                    // the option entries are ignored.
                    numOfElements = int.Parse(separatedToken[tokenOffset]);
                    for (int i = 1; i <= numOfElements; i++)
                    {
                        // attempt to match the structure
                        Match match = regExHwOption.Match(separatedToken[tokenOffset + i]);

                        if (match.Success)
                        {
                            GroupCollection regExGroup = match.Groups;

                            // there should ONLY be 4 matches
                            // NOTE: the 1st index is always the matched string itself, hence 4 not 3
                            if (regExGroup.Count == 4)
                            {
                                // add the hardware option bit to the collection
                                hardwareOption.Add(new HardwareOptionInfo(regExGroup[1].Value, regExGroup[2].Value.Trim('"'), regExGroup[3].Value));
                            }
                        }

                        // offset the next token yet to be deconstructed
                        elementOffset++;
                    }

                    // we are done; return the object
                    return new SystemInfo(softwareVersion, hostname, partNumber, serialNum, hardwareVersion, fpgaVersion, hardwareOption);
                }
                catch (IndexOutOfRangeException)
                {
                    // Fields already parsed are discarded, and the caller gets a SystemInfo from
                    // the parameterless constructor instead.
                    return new SystemInfo();
                }
                catch (FormatException)
                {
                    return new SystemInfo();
                }
            }

            return base.ConvertFrom(context, culture, value);
        }
        #endregion
    }

    /// <summary>
    /// Parses the elapsed time reply, a count of seconds, into a TimeSpan.
    /// </summary>
    internal class CalibrationElapsedTimeTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                return TimeSpan.FromSeconds(double.Parse(((string)value).Trim('\r', '\n'), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture));
            }

            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Parses a time reply of the form year,month,day,hour,minute,second into a DateTime.
    /// </summary>
    internal class CalibrationLastTimeTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                string[] separatedToken = ((string)value).Trim('\r', '\n').Split(',');
                if (separatedToken.Length != 6)
                {
                    throw new InvalidOperationException(string.Format("Unknown response: {0}", value));
                }

                int[] fields = Array.ConvertAll(separatedToken, token => int.Parse(token, System.Globalization.CultureInfo.InvariantCulture));
                return new DateTime(fields[0], fields[1], fields[2], fields[3], fields[4], fields[5]);
            }

            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Parses a catalog reply of the form count,"path","path",... into a FileCatalog, the inverse
    /// of FileCatalog.ToString. The file name is the part of the path after its last '/'.
    /// </summary>
    internal class FileCatalogTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                FileCatalog fileCatalog = new FileCatalog();
                string[] separatedToken = ((string)value).Trim('\r', '\n').Split(',');

                // the first token only holds the number of files
                for (int i = 1; i < separatedToken.Length; i++)
                {
                    string path = separatedToken[i].Trim(' ', '"');
                    fileCatalog.AddFile(new FileInformation(path, path.Substring(path.LastIndexOf('/') + 1)));
                }

                return fileCatalog;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Parses an error queue reply of the form code,"text",code,"text",... into a SystemErrorList.
    /// The "No Error" entry, code 0, is not an error and is left out.
    /// </summary>
    internal class SystemErrorListTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                SystemErrorList errorList = new SystemErrorList();
                foreach (Match match in Regex.Matches((string)value, @"(-?\d+)\s*,\s*(""[^""]*"")"))
                {
                    int code = int.Parse(match.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
                    if (code != 0)
                    {
                        errorList.AddError(new SystemError(code, match.Groups[2].Value));
                    }
                }

                return errorList;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Parses an error code reply of the form code,code,... into a SystemErrorCodeList, leaving out
    /// code 0, which means no error.
    /// </summary>
    internal class SystemErrorCodeListTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                SystemErrorCodeList errorCodeList = new SystemErrorCodeList();
                foreach (string token in ((string)value).Trim('\r', '\n').Split(','))
                {
                    int code = int.Parse(token, System.Globalization.CultureInfo.InvariantCulture);
                    if (code != 0)
                    {
                        errorCodeList.AddErrorCode(code);
                    }
                }

                return errorCodeList;
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
