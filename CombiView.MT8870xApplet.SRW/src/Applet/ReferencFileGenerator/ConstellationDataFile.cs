using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.ReferencFileGenerator
{
    /// <summary>
    /// Reads a .csv constellation file: a metadata header line, then the comma-separated value
    /// pairs for each packet.
    /// </summary>
    public class ConstellationDataFile
    {
        public ConstellationDataFile(string fullPath)
        {
            // Raise error if a file is not found, for example, renaming of file (fullpath of file) while CombiView is still running
            if (!File.Exists(fullPath)) // Wrap up in an exception
            {
                // A missing file throws, while a wrong extension or unreadable header only marks
                // the object invalid.
                throw new FileNotFoundException("The given constellation data file does not exist.", fullPath);
            }

            if (Path.GetExtension(fullPath) != ".csv") // Make sure valid extension
            {
                // FullPath and all header properties stay unset when IsValid is false.
                IsValid = false;
                return;
            }

            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);


            // FullPath must be set before this call, because the header reader opens the file by
            // that path.
            if (!GetConstellationHeaderFromFile()) // Find FIRST meta header to scrape CONSTELLATION info
            {
                IsValid = false;
                return;
            }

            IsValid = true; // Good so far
        }

        public string FullPath { get; private set; }

        public string FileName { get; private set; }

        public bool IsValid { get; private set; }

        public string Standard { get; private set; }
                
        public int Bandwidth { get; private set; }

        public int McsNumber { get; private set; }

        public int PayloadLength { get; private set; }

        public string EncoderType { get; private set; }
                
        public string GuardInterval { get; private set; }
        
        public string PpduFormat { get; private set; }

        public int NumberOfPackets { get; private set; }

        public MathWorks.MATLAB.NET.Arrays.MWNumericArray GetConstellationData()
        {
            if (!IsValid)
            {
                return null;
            }

            MathWorks.MATLAB.NET.Arrays.MWNumericArray constellationData = null;
            // Varables
            int pairs;
            try
            {                
                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (FileStream fileStream = File.Open(FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader streamReader = new StreamReader(fileStream))
                {
                    StringBuilder sb = new StringBuilder();
                    // Builds one pattern of 2 × NumberOfPackets numbers, so each match is one row;
                    // with 3 packets a row holds 6 values. With zero packets the pattern is empty.
                    for (pairs = 0; pairs < NumberOfPackets; pairs++)
                    {
                      
                        // Explanation of this regex: http://stackoverflow.com/questions/12643009/regular-expression-for-floating-point-numbers
                        sb.Append(@"([-+]?\d*\.?\d+([eE][-+]?\d+)?),([-+]?\d*\.?\d+([eE][-+]?\d+)?),");
                    }

                    // Create a regex with expected number of packets
                    Regex packetDataRegex = new Regex("^" + sb.ToString().TrimEnd(','), RegexOptions.Multiline);

                    // Read entire file
                    string fileText = streamReader.ReadToEnd();

                    // Perform a match (with above regex)
                    MatchCollection mc = packetDataRegex.Matches(fileText);
                    // No row with the expected count of numbers is treated as no data, not as an
                    // error.
                    if (mc.Count == 0)
                    {
                        return null;
                    }

                    // Create a MWNumericArray (for MATLAB compiler library)
                    int[] dimensions = { mc.Count, NumberOfPackets * 2 };
                    constellationData = new MathWorks.MATLAB.NET.Arrays.MWNumericArray(MathWorks.MATLAB.NET.Arrays.MWArrayComplexity.Real, MathWorks.MATLAB.NET.Arrays.MWNumericType.Single,
                                                                  dimensions);

                    int[] indices = new int[dimensions.Length];

                    // Fill it up with regex match results
                    int i = 1; // Begin at cell (1, 1)
                    foreach (Match m in mc)
                    {
                        // Skip first group, because it's the whole line match
                        bool skipGroup = true;
                        bool skipNext = false;
                        int j = 1;
                        // Each number adds two groups, the value and its optional exponent, so
                        // every second group is skipped.
                        foreach (Group group in m.Groups)
                        {
                            // Skip match
                            if (skipGroup == true)
                            {
                                skipGroup = false;
                                continue;
                            }

                            // If second group, skip
                            if (skipNext == true)
                            {
                                skipNext = false;
                                continue;
                            }

                            indices[0] = i;
                            indices[1] = j;

                            // Invariant culture reads the file's decimal points the same whatever
                            // the machine's locale.
                            constellationData[indices] = (float)float.Parse(group.Value, NumberStyles.Any, CultureInfo.InvariantCulture);

                            j += 1;  // Go to next cell along "column" direction
                            skipNext = true;    // Skip next group
                        } // For each <float><,><float>

                        // Set flag to skip groups
                        skipGroup = true;

                        i += 1;  // Go to next cell along "row" direction
                    } // For each packet
                } // Streams
            }
            catch (IOException)
            {
                return null;
            }

            return constellationData;
        }

        /// <summary>
        /// Reads through entire file to find the first meta header. This header involves constellation method. If it's found, it scrapes the data using a regular expression,
        /// stores it in the properties, and then returns true. Else, it returns false.
        /// </summary>
        /// <returns><c>true</c>, if constellation header was gotten, <c>false</c> otherwise.</returns>
        private bool GetConstellationHeaderFromFile()
        {
            bool isConstellationMetaHeaderFound = false;
            try
            {                
                using (FileStream fileStream = File.Open(FullPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (StreamReader streamReader = new StreamReader(fileStream))
                {
                    // Regex to find constellation info. Explanation of regex:
                    // Standard, Bandwidth, MCC#, Length, Encoder Type, GI, PPDU format, # of Packets
                    string constellationRegexString = string.Format(@"\b(?'{0}'(N|AC)),(?'{1}'\d+),(?'{2}'\d+),(?'{3}'\d+),(?'{4}'\w+),(?'{5}'\w+),(?'{6}'\w*),(?'{7}'\d+)",
                        "standard", "bandwidth", "mcsNumber", "payloadLength", "encoderType", "guardInterval", "ppduFormat", "numberOfPackets");
                    Regex constellationRegex = new Regex(constellationRegexString);

                    // Another regex for 1.2.0.0 constellation data file without encoderType, giTime, and ppduFormat                    
                    // Standard, Bandwidth, MCC#, Length, Number of packets
                    string regexOmittedElementsString = string.Format(@"\b(?'{0}'(N|AC)),(?'{1}'\d+),(?'{2}'\d+),(?'{3}'\d+),(?'{4}'\d+)",
                        "standard", "bandwidth", "mcsNumber", "payloadLength", "numberOfPackets");
                    Regex regexOmittedElements = new Regex(regexOmittedElementsString);

                    // Find FIRST meta header to scrape CONSTELLATION info
                    bool omittedElements = false;
                    string line;
                    // Stops at the first header line found, so later header lines in the file are
                    // ignored.
                    while (!isConstellationMetaHeaderFound && (line = streamReader.ReadLine()) != null)
                    {
                        // Perform a match
                        Match m = constellationRegex.Match(line);
                        if (!m.Success)
                        {
                            // Try again
                            m = regexOmittedElements.Match(line);
                            if (!m.Success)
                            {
                                continue;
                            }

                            omittedElements = true;
                        }

                        isConstellationMetaHeaderFound = true; // And done! Leave loop

                        // Get name of wireless standard (has to be supported)
                        string wirelessStandard = m.Groups["standard"].Value;

                        // Get bandwidth
                        int bw = int.Parse(m.Groups["bandwidth"].Value);

                        // Get MCC #
                        int mccNum = int.Parse(m.Groups["mcsNumber"].Value);

                        // Get payload length
                        int payLen = int.Parse(m.Groups["payloadLength"].Value);

                        // Defaults for files without the extra constellation parameters
                        string encoderTypeString = "BCC"; // BCC default
                        string guardIntervalString = "LONG"; // LONG
                        // For the short form only N gets a PPDU format; AC gets an empty string.
                        string ppduFormatString = wirelessStandard == "N" ? "MIXED" : string.Empty;  // Only 802.11n has this field, defaulting to MIXED
                        
                        if(!omittedElements)
                        {
                            encoderTypeString = m.Groups["encoderType"].Value;
                            
                            guardIntervalString = m.Groups["guardInterval"].Value;
                            
                            ppduFormatString = m.Groups["ppduFormat"].Value;
                        }

                        // Last param
                        int numberOfPackets = int.Parse(m.Groups["numberOfPackets"].Value);

                        // SET PROPERTIES

                        Standard = wirelessStandard;
                                
                        Bandwidth = bw;

                        McsNumber = mccNum;

                        PayloadLength = payLen;

                        EncoderType = encoderTypeString;
                
                        GuardInterval = guardIntervalString;
        
                        PpduFormat = ppduFormatString;

                        NumberOfPackets = numberOfPackets;
                    }
                }
            }
            catch (IOException)
            {
                return false;
            }

            return isConstellationMetaHeaderFound; // Return true if constellation meta header found
        }
    }
}
