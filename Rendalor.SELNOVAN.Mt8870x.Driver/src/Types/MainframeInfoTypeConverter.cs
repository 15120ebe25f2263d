using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    /// <summary>
    /// Parses the Main Frame Info object
    /// </summary>
    internal class MainframeInfoTypeConverter : TypeConverter
    {
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, 
        /// using the specified context.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you want to convert from.</param>
        /// <returns>True if the conversion is possible</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Only strings are parsed by this converter; other source types are left to the base.
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Converts the given object to the type of this converter, using the specified context and culture 
        /// information.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
        /// <param name="culture">The CultureInfo to use as the current culture.</param>
        /// <param name="value">The object to convert.</param>
        /// <returns>An object that represents the converted value.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // A null or empty reply gives an empty record rather than an exception.
            if (value == null)
            // If there is no value, return an empty mainframe
            {
                return new MainframeInfo();
            }
            else if (value is string)
            {
                // Try to convert the string
                string valueString = value as string;

                if (string.IsNullOrEmpty(valueString))
                // If its an empty string, return an empty mainframe
                {
                    return new MainframeInfo();
                }

                // Only line breaks are stripped from the ends, so a trailing terminator does not
                // end up in the last field; spaces are kept.
                valueString = valueString.Trim(new char[] { '\r', '\n' });
                // Fields are split on every comma, so an item containing a comma would shift all
                // later positions and throw the counts out of step.
                string[] infoFields = valueString.Split(new char[] { ',' });

                try
                // Convert the return string to the appropriate pieces of information
                {
                    // Fields 0 and 1 are model and serial; fields 2 and 3 are never read, so
                    // revision and OS are always "N/A".
                    string model = infoFields[0];
                    string serial = infoFields[1];
                    string revision = "N/A";
                    string os = "N/A";

                    int infoIndex = 0;
                    int itemOffset = 0;
                    Collection<HardwareInfo> HWModule = new Collection<HardwareInfo>();
                    // Each section's count sits at a fixed base plus the number of items already
                    // consumed. The base rises by one per section because each count itself takes
                    // one field. Example: with 2 modules at fields 5 and 6, itemOffset becomes 2
                    // and the FPGA count is read at 5 + 2 = 7.
                    infoIndex = 4 + itemOffset; // # of HW Modules located at 4 HW Module Info located next
                    // Quoted name, slash, then the rest: "X"/1.2 gives name X with quotes trimmed
                    // and value 1.2. The last group is greedy, so it keeps any further slashes.
                    Regex regTerms = new Regex(@"(""[^""]*"")/(.*)");
                    // A zero or negative count runs no iterations and consumes no fields.
                    for (int numberOfFields = int.Parse(infoFields[infoIndex]), i = 1; i <= numberOfFields; i++)
                    // Find each Hardware Module
                    {
                        Match match = regTerms.Match(infoFields[infoIndex + i]); // Get the components
                        if (match.Success)
                        // If we matched the specified format, then add the info
                        {
                            GroupCollection groups = match.Groups;

                            if (groups.Count == 3)
                            {
                                HWModule.Add(new HardwareInfo(groups[1].Value.Trim(new char[] { '"' }), groups[2].Value));
                            }
                        }
                        // Counted even when the item did not match, so later sections stay
                        // aligned; an unmatched item is simply dropped.
                        itemOffset++;
                    }

                    Collection<FPGAInfo> fpgaCol = new Collection<FPGAInfo>();
                    infoIndex = 5 + itemOffset; // # of FPGAs located at 5 FPGA Info located next
                    regTerms = new Regex(@"(""[^""]*"")/(.*)");
                    for (int numberOfFields = int.Parse(infoFields[infoIndex]), i = 1; i <= numberOfFields; i++)
                    // Find each FPGA
                    {
                        Match match = regTerms.Match(infoFields[infoIndex + i]); // Get the components
                        if (match.Success)
                        // If we matched the specified format, then add the info
                        {
                            GroupCollection groups = match.Groups;
                            if (groups.Count == 3)
                            {
                                fpgaCol.Add(new FPGAInfo(groups[1].Value.Trim(new char[] { '"' }), groups[2].Value));
                            }
                        }
                        itemOffset++;
                    }

                    Collection<HardwareOptionInfo> HWOption = new Collection<HardwareOptionInfo>();
                    infoIndex = 6 + itemOffset; // # of HW Options located at 6 HW Options Info located next
                    // Hardware options carry an unquoted leading part before the quoted name.
                    regTerms = new Regex(@"([^/]*)/(""[^""]*"")/(.*)");
                    for (int numberOfFields = int.Parse(infoFields[infoIndex]), i = 1; i <= numberOfFields; i++)
                    // Find each HW Opt
                    {
                        Match match = regTerms.Match(infoFields[infoIndex + i]); // Get the components
                        if (match.Success)
                        // If we matched the specified format, then add the info
                        {
                            GroupCollection groups = match.Groups;
                            if (groups.Count == 4)
                            {
                                HWOption.Add(new HardwareOptionInfo(groups[1].Value, groups[2].Value.Trim(new char[] { '"' }), groups[3].Value));
                            }
                        }
                        itemOffset++;
                    }

                    Collection<SoftwareLicenseInfo> SWLicense = new Collection<SoftwareLicenseInfo>();
                    infoIndex = 7 + itemOffset; // # of SW Licenses located at 7 SW License Info located next
                    // Quotes around the third part are optional here, unlike in the module and
                    // FPGA patterns.
                    regTerms = new Regex(@"([^/]*)/([^/]*)/(""?[^""]*""?)/(.*)");
                    for (int numberOfFields = int.Parse(infoFields[infoIndex]), i = 1; i <= numberOfFields; i++)
                    // Find each SW License
                    {
                        Match match = regTerms.Match(infoFields[infoIndex + i]); // Get the components
                        if (match.Success)
                        // If we matched the specified format, then add the info
                        {
                            GroupCollection groups = match.Groups;
                            if (groups.Count == 5)
                            {
                                SWLicense.Add(new SoftwareLicenseInfo(groups[1].Value, groups[2].Value, groups[3].Value.Trim(new char[] { '"' }), groups[4].Value));
                            }
                        }
                        itemOffset++;
                    }

                    Collection<SoftwareOptionInfo> SWOption = new Collection<SoftwareOptionInfo>();
                    infoIndex = 8 + itemOffset; // # of SW Options located at 8 SW Options Info located next
                    regTerms = new Regex(@"([^/]*)/(""?[^""]*""?)/(.*)");
                    for (int numberOfFields = int.Parse(infoFields[infoIndex]), i = 1; i <= numberOfFields; i++)
                    // Find each SW Opt
                    {
                        Match match = regTerms.Match(infoFields[infoIndex + i]); // Get the components
                        if (match.Success)
                        // If we matched the specified format, then add the info
                        {
                            GroupCollection groups = match.Groups;
                            if (groups.Count == 4)
                            {
                                SWOption.Add(new SoftwareOptionInfo(groups[1].Value, groups[2].Value.Trim(new char[] { '"' }), groups[3].Value));
                            }
                        }
                        itemOffset++;
                    }

                    Collection<SGWaveLicenseInfo> SGwaveLicense = new Collection<SGWaveLicenseInfo>();
                    infoIndex = 9 + itemOffset; // # of SGwave Licenses located at 9 SGwave License Info located next
                    regTerms = new Regex(@"([^/]*)/([^/]*)/(""?[^""]*""?)/(.*)");
                    for (int numberOfFields = int.Parse(infoFields[infoIndex]), i = 1; i <= numberOfFields; i++)
                    // Find each SGwave License
                    {
                        Match match = regTerms.Match(infoFields[infoIndex + i]); // Get the components
                        if (match.Success)
                        // If we matched the specified format, then add the info
                        {
                            GroupCollection groups = match.Groups;
                            if (groups.Count == 5)
                            {
                                SGwaveLicense.Add(new SGWaveLicenseInfo(groups[1].Value, groups[2].Value, groups[3].Value.Trim(new char[] { '"' }), groups[4].Value));
                            }
                        }
                        itemOffset++;
                    }

                    return new MainframeInfo(model, serial, revision, os, HWModule, fpgaCol, HWOption, SWLicense, SWOption, SGwaveLicense);
                }
                catch (IndexOutOfRangeException)
                // Didn't get the right number of arguments, so return an empty mainframe
                {
                    // Reached when the reply has fewer than five fields or fewer items than a
                    // count claims.
                    return new MainframeInfo();
                }
                catch (FormatException)
                // Didn't get the right types, so return an empty mainframe
                {
                    // Reached when a count field is not an integer. A count too large for int
                    // throws OverflowException instead, which is not caught here.
                    return new MainframeInfo();
                }
            } // else if (value is string)

            // Inputs that are not strings are left to the base TypeConverter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
