namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

    /// <summary>
    /// Class that defines a table to be used during List Mode VSG Operation
    /// </summary>
    public class ListModeTable : ObservableCollection<ListModeTableEntry>
    {
        /// <summary>
        /// Limit for the number of table entries.
        /// </summary>
        private const int MaxNumberOfEntries = 99;

        /// <summary>
        /// Element name containing the root content of the List Mode table xml document.
        /// </summary>
        private const string RootElement = "VSGList";

        /// <summary>
        /// Element name for the content of a single List Mode table entry.
        /// </summary>
        private const string TableEntryElement = "Entry";

        /// <summary>
        /// Element name that contains the path of an individual repetition of a list mode stimulus signal
        /// </summary>
        private const string WaveformFileElement = "WaveformFile";

        /// <summary>
        /// Element name that contains the pattern index of a waveform file of an individual repetition of a list mode stimulus signal
        /// </summary>
        private const string PatternIndexElement = "PatternIndex";

        /// <summary>
        /// Element name that contains the number of packets of an individual stimulus signal
        /// </summary>
        private const string NumberOfpacketsElement = "NumberOfpackets";

        /// <summary>
        /// Element name that contains the frequency setting of an individual stimulus signal.
        /// </summary>
        private const string FrequencyElement = "Frequency_MHz";

        /// <summary>
        /// Element name that contains the power level setting of an individual stimulus signal.
        /// </summary>
        private const string PowerElement = "Power_dBm";

        /// <summary>
        /// Element name that contains the test port setting of an individual stimulus signal.
        /// </summary>
        private const string PortElement = "Port";

        /// <summary>
        /// xsd schema set used to validate the list mode table xml content.
        /// </summary>
        private XmlSchemaSet schemas;

        /// <summary>
        /// Flag that is raised when the contents of the table is changed after the last save or load.
        /// </summary>
        private bool isDirty;

       /// <summary>
        /// Xsd schema for the list mode table
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "This is a constant and should be treated the same.")]
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "Stated usage is incorrect.")]
        private readonly string xsdMarkup = string.Format(@"<xsd:schema xmlns:xsd='http://www.w3.org/2001/XMLSchema'>
                <xsd:element name='{0}'>
                    <xsd:complexType>
                        <xsd:sequence>
                            <xsd:element name='{1}' minOccurs='1' maxOccurs='{2}'>
                                <xsd:complexType>
                                    <xsd:sequence>
                                        <xsd:element name='{3}' minOccurs='1' maxOccurs='1'/>
                                        <xsd:element name='{4}' minOccurs='1' maxOccurs='1'/>
                                        <xsd:element name='{5}' minOccurs='1' maxOccurs='1'/>
                                        <xsd:element name='{6}' minOccurs='1' maxOccurs='1'/>
                                        <xsd:element name='{7}' minOccurs='1' maxOccurs='1'/>
                                        <xsd:element name='{8}' minOccurs='1' maxOccurs='1'/>
                                    </xsd:sequence>
                                </xsd:complexType>
                            </xsd:element>
                        </xsd:sequence>
                    </xsd:complexType>
                </xsd:element>
              </xsd:schema>", RootElement, TableEntryElement, MaxNumberOfEntries, WaveformFileElement, PatternIndexElement, NumberOfpacketsElement, FrequencyElement, PowerElement, PortElement);

        /// <summary>
        /// Initializes a new instance of the ListModeTable class
        /// </summary>
        public ListModeTable()
        {
            // The schema is registered with an empty target namespace, so only documents whose
            // elements carry no namespace can pass validation; Save writes them that way.
            this.schemas = new XmlSchemaSet();
            this.schemas.Add(string.Empty, XmlReader.Create(new StringReader(this.xsdMarkup)));
            this.isDirty = false;
            // Subscribed after isDirty is set so that every later Add, Remove, Clear or move marks
            // the table as modified, including the Clear and Add calls made by Load, which Load
            // then resets.
            this.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.TableChangedHandler);
        }

        /// <summary>
        /// Raised when a waveform file must be obtained by a table entry.
        /// </summary>
        public event EventHandler<ListModeTableWaveformFileRequestEventArgs> RequestWaveformFile = (s, e) => { };

        /// <summary>
        /// Raised when a table entry must be validated.
        /// </summary>
        public event EventHandler<ListModeTableEntryValidationRequestArgs> RequestTableEntryValidation = (s, e) => { };

        /// <summary>
        /// Has a value of true when the contents of the table has been modified since the last load or save operation.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }

            private set
            {
                this.isDirty = value;
            }
        }

        /// <summary>
        /// Gets the maximum number of entries that a list mode table may contain.
        /// </summary>
        public static int MaximumTableEntries
        {
            get { return ListModeTable.MaxNumberOfEntries; }
        }

        /// <summary>
        /// Saves the current waveform table contents to file.
        /// </summary>
        /// <param name="fileName">The file to save the waveform table to.</param>
        /// <returns>Returns the success status of the save operation.</returns>
        public ListModeTableSaveLoadStatus Save(string fileName)
        {
            // construct the xml document for the table.
            var tableEntryContent =
                from e in this
                select new XElement(
                    TableEntryElement,
                    new XElement(WaveformFileElement, e.WaveformFile.RelativeFilePath),
                    new XElement(PatternIndexElement, e.SelectedPatternIndex),
                    new XElement(NumberOfpacketsElement, e.NumberOfPackets),
                    new XElement(FrequencyElement, e.Frequency),
                    new XElement(PowerElement, e.PowerLevel),
                    new XElement(PortElement, e.TxPort2));

            // The query above is deferred, so entry properties are read here while the element
            // tree is built; an entry whose WaveformFile is null throws at this point, before
            // anything is written.
            var tableDoc = new XElement(
                RootElement,
                tableEntryContent);

            // save the table contents to the selected file.
            tableDoc.Save(fileName);

            // reset the dirty flag.
            this.IsDirty = false;

            // return the success of the operation
            return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.success, string.Empty);
        }

        /// <summary>
        /// Loads a table from file.
        /// </summary>
        /// <param name="fileName">The file to load the waveform table from.</param>
        /// <returns>Returns the success status of the load operation.</returns>
        public ListModeTableSaveLoadStatus Load(string fileName)
        {
            // One builder is reused for every failure message; each error path clears or rebuilds
            // it so a message never carries text from an earlier stage.
            StringBuilder statusMessage = new StringBuilder();
            if (!File.Exists(fileName))
            {
                return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.fileDoesNotExist, string.Format(CultureInfo.CurrentCulture, "The list mode table file '{0}' could not be found.", fileName));
            }
            #region Parse and validate the loaded table contents.
            bool tableDocIsValid = true;
            statusMessage.AppendFormat(CultureInfo.CurrentCulture, "'{0}' is not a valid list mode table file:", fileName);
            statusMessage.AppendLine();
            statusMessage.AppendLine();

            // parse the xml contents of the list mode table file.
            XDocument tableDoc = null;
            try
            {
                // DTDs are prohibited and no resolver is set, so the file cannot pull in external
                // entities or documents; whitespace is ignored so formatting in the file does not
                // add text nodes.
                XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null, IgnoreWhitespace = true };
                using (XmlReader reader = XmlReader.Create(fileName, readerSettings))
                {
                    tableDoc = XDocument.Load(reader);
                }
            }
            catch (XmlException xe)
            {
                // Both catch blocks turn any read or parse failure into an invalidFile status
                // instead of letting it escape to the caller.
                statusMessage.AppendLine(xe.Message);
                tableDocIsValid = false;
            }
            catch (System.Exception e)
            {
                statusMessage.AppendLine(e.Message);
                tableDocIsValid = false;
            }

            // cancel the load if the user does not contain valid data.
            if (!tableDocIsValid)
            {
                return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.invalidFile, statusMessage.ToString());
            }

            // validate the loaded contents.
            statusMessage.Clear();
            statusMessage.AppendFormat(CultureInfo.CurrentCulture, "'{0}' is not a valid list mode table file:", fileName);
            statusMessage.AppendLine();
            statusMessage.AppendLine();
            // Validation errors are collected rather than thrown, so every schema violation in the
            // file is listed in one message. The schema only fixes element order and counts (1 to
            // 99 entries, each with exactly six child elements in the shown order); element values
            // are not typed, which is why each value is parsed again below.
            tableDoc.Validate(this.schemas, (o, e) =>
            {
                tableDocIsValid = false;
                statusMessage.AppendLine(e.Message);
            });

            // cancel the load if the user does not contain valid data.
            if (!tableDocIsValid)
            {
                return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.invalidFile, statusMessage.ToString());
            }

            // After validation an empty root cannot reach here because the schema needs at least
            // one entry, so this check only matters if the schema is relaxed.
            var tableEntries = tableDoc.Descendants(TableEntryElement);

            // cancel the load if the file does not contain any table entries.
            if (tableEntries.ToList().Count == 0)
            {
                return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.noEntriesFound, string.Format(CultureInfo.CurrentCulture, "The list mode table file '{0}' does not appear to contain a table.", fileName));
            }
            #endregion
            #region Load each table entry.
            // Load each entry in the table file and add it to the current list mode table
            var loadedEntries =
                from entry in tableEntries
                select new
                {
                    // Element lookups cannot return null here because validation already required
                    // all six children in every entry.
                    WaveformFileName = entry.Element(WaveformFileElement).Value,
                    PatternIndex = entry.Element(PatternIndexElement).Value,
                    NumberOfPackets = entry.Element(NumberOfpacketsElement).Value,
                    Frequency = entry.Element(FrequencyElement).Value,
                    Power = entry.Element(PowerElement).Value,
                    Port = entry.Element(PortElement).Value,
                };

            // store the entries while loading them. If any of the entries contains invalid data then the current table will contain only the entries whose data is valid.
            var contents = new List<ListModeTableEntry>();

            // load each of the entries.
            foreach (var entry in loadedEntries)
            {
                // request the selected waveform file
                ListModeTableWaveformFileRequestEventArgs args = new ListModeTableWaveformFileRequestEventArgs(entry.WaveformFileName);

                // The handler is expected to resolve the name to an instrument waveform and set
                // WaveformIsValid; with no subscribers the default no-op handler leaves the args
                // untouched.
                this.RequestWaveformFile(this, args);
                if (!args.WaveformIsValid)
                {
                    // Any failing entry aborts the whole load and returns at once, so the current
                    // table is never left half replaced.
                    return new ListModeTableSaveLoadStatus(
                        ListModeTableSaveLoadStatusCode.waveformDoesNotExist,
                        string.Format(CultureInfo.CurrentCulture, "The instrument does not contain the waveform '{0}'.", entry.WaveformFileName));
                }

                WaveformFile waveformFile = args.WaveformFile; // this is guaranteed to be non null.

                int patternIndex = 0;
                // Pattern index and packet count are parsed with the current culture, while
                // frequency and power below use the invariant culture, the same culture XElement
                // uses to write doubles in Save.
                if (!int.TryParse(entry.PatternIndex, out patternIndex))
                {
                    statusMessage.Clear();
                    statusMessage.Append(string.Format(CultureInfo.CurrentCulture, "The entry for the waveform {0} has an invalid pattern index value ({1}).", entry.WaveformFileName, entry.PatternIndex));
                    return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.invalidPattern, statusMessage.ToString());
                }

                double loadedFrequency = 0;
                if (!double.TryParse(entry.Frequency, NumberStyles.Float, CultureInfo.InvariantCulture, out loadedFrequency))
                {
                    statusMessage.Clear();
                    statusMessage.Append(string.Format(CultureInfo.CurrentCulture, "The entry for the waveform {0} has an invalid frequency value ({1}).", entry.WaveformFileName, entry.Frequency));
                    return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.invalidFrequency, statusMessage.ToString());
                }

                double loadedPower = 0;
                if (!double.TryParse(entry.Power, NumberStyles.Float, CultureInfo.InvariantCulture, out loadedPower))
                {
                    statusMessage.Clear();
                    statusMessage.Append(string.Format(CultureInfo.CurrentCulture, "The entry for the waveform {0} has an invalid power level value ({1}).", entry.WaveformFileName, entry.Power));
                    // A bad power value is reported with the invalidFrequency status code, so
                    // callers cannot tell it apart from a frequency error by code alone.
                    return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.invalidFrequency, statusMessage.ToString());
                }

                int numberOfPackets = 0;
                if (!int.TryParse(entry.NumberOfPackets, out numberOfPackets))
                {
                    statusMessage.Clear();
                    statusMessage.Append(string.Format(CultureInfo.CurrentCulture, "The entry for the waveform {0} has an invalid number of packets value ({1}).", entry.WaveformFileName, entry.NumberOfPackets));
                    return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.invalidNumberOfPackets, statusMessage.ToString());
                }

                string testPort = entry.Port;
                TestPort selectedPort;
                // Enum.TryParse is case-sensitive and also accepts numeric strings, so "1"
                // succeeds even when no TestPort member has that value.
                if (!Enum.TryParse(entry.Port, out selectedPort))
                {
                    statusMessage.Clear();
                    statusMessage.Append(string.Format(CultureInfo.CurrentCulture, "The entry for the waveform {0} has an invalid test port value ({1}).", entry.WaveformFileName, entry.Port));
                    return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.invalidTxPort, statusMessage.ToString());
                }

                // The raw port string, not the parsed enum, is passed to the entry; the parse
                // above only checks it.
                ListModeTableEntry tableEntry = new ListModeTableEntry(waveformFile, patternIndex, loadedFrequency, loadedPower, numberOfPackets, testPort);

                ListModeTableEntryValidationRequestArgs validateArgs = new ListModeTableEntryValidationRequestArgs(tableEntry);
                // Range checks against the instrument are left to the subscriber; with no
                // subscriber IsValid keeps whatever default the args type gives it.
                this.RequestTableEntryValidation(this, validateArgs);
                if (!validateArgs.IsValid)
                {
                    statusMessage.Clear();
                    statusMessage.AppendFormat(CultureInfo.CurrentCulture, "The entry for the waveform '{0}' is invalid.", entry.WaveformFileName);
                    statusMessage.AppendLine();
                    statusMessage.AppendLine();
                    statusMessage.Append(validateArgs.Message);

                    return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.invalidEntry, statusMessage.ToString());
                }

                contents.Add(tableEntry);
            }
            #endregion
            #region Clear the current table and load the loaded contents.
            // now that the contents are fully loaded, clear the current table contents and add the loaded contents in its place.
            this.Clear();
            // Each Add raises CollectionChanged and sets IsDirty, which is cleared again right
            // after the loop.
            foreach (var entry in contents)
            {
                this.Add(entry);
            }

            // The table is up to date with the file.
            this.IsDirty = false;

            // return the success of the operation.
            return new ListModeTableSaveLoadStatus(ListModeTableSaveLoadStatusCode.success, string.Empty);
            #endregion
        }

        /// <summary>
        /// Raises the IsDirty flag when the table contents has been modified.
        /// </summary>
        /// <param name="sender">unused</param>
        /// <param name="e">Ocurs when the table contents has been modified.</param>
        private void TableChangedHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            this.IsDirty = true;
        }
    }
}
