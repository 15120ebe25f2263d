/*
 * Configures per-table, per-segment settings of the VSG RX sequence branch and reads back sequence
 * errors, by turning typed arguments into text and handing them to small command proxies. The
 * constructor builds one proxy per command, each with this branch as its parent. Each public
 * method forwards to exactly one of these proxies, so the proxies are shared state that lasts for
 * the object's whole life. Setters send a three-string array in the fixed order table number,
 * segment number, value. Numbers are formatted in invariant culture so the decimal separator stays
 * a dot. Only Error checks its table number; the setters pass table and segment through as given.
 */
using System;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Globalization;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Implementation of the VSG sequence RX branch of the tree system command.
    /// </summary>
    public class VsgSequenceRx : RemoteCommandBranch
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="remoteCommandBranchParent">Interface of the remote command tree.</param>
        internal VsgSequenceRx(IRemoteCommandBranch remoteCommandBranchParent) 
            :base(remoteCommandBranchParent,"RX")
        {
            // Each proxy is created once here with this branch as parent; the fields are never
            // reassigned, so later calls reuse the same instances and none is null after
            // construction.
            fileLoadCommand = new VsgArbFileLoadCommand(this);
            general = new VsgSequenceRxGeneral(this);
            baseBandModeCommand = new VsgSequenceRxBaseBandModeCommand(this);
            endConditionCommand = new VsgSequenceRxEndConditionCommand(this);
            frequencyCommand = new VsgSequenceRxFrequencyCommand(this);
            levelCommand = new VsgSequenceRxLevelCommand(this);
            outputPortCommand = new VsgSequenceRxOutputPortCommand(this);
            repetitionControlCommand = new VsgSequenceRxRepetitionControlCommand(this);
            triggerDelayCommand = new VsgSequenceRxTriggerDelayCommand(this);
            triggerSourceCommand = new VsgSequenceRxTriggerSourceCommand(this);
            waveformChangeTriggerCommand = new VsgSequenceRxWaveformChangeTriggerCommand(this);
            errorQuery = new VsgSequenceRxErrorQuery(this);
        }

        /// <summary>
        /// General sequencer configuration.
        /// </summary>
        public VsgSequenceRxGeneral General
        {
            // Returns the single instance built in the constructor, so every call returns the same
            // object.
            get { return general; }
        }

        #region Get Methods

        /// <summary>
        /// Reads the error record for one sequencer table; the table number is validated first so
        /// an out-of-range value never reaches the query, e.g. 0 or 17 throws while 1 and 16 pass.
        /// </summary>
        public Rendalor.SELNOVAN.SRWireless.Common.VsgSequenceRxError Error(int tableNumber)
        {
            if (tableNumber <1 || tableNumber >16)
            {
                throw new ArgumentOutOfRangeException("tableNumber", "The VSG sequencer table number must be between 1 and 16.");
            }
            return errorQuery.Query(tableNumber);
        }

        #endregion

        #region Set Methods

        /// <summary>
        /// Load an external ARB file onto the instrument.
        /// </summary>
        /// <param name="fileName">Full path to the local ARB file</param>
        public void LoadFile(string fileName)
        {
            // The path string goes unchanged to the FILE:LOAD proxy; nothing here checks that the
            // file exists.
            fileLoadCommand.SetValue(fileName);
        }

        /// <summary>
        /// Sends the base band mode of one segment of one table: Cw maps to CW and Arb to ARB, e.g.
        /// table 2, segment 5, Arb sends the array 2, 5, ARB.
        /// </summary>
        public void SetBaseBandMode(int tableNumber, int segmentNumber, VsgBaseBandMode rxBaseBandMode)
        {

            // Any enum value other than Cw or Arb, such as a cast integer, reaches the default
            // branch and sends the text XXXX.
            string baseBandModeInternal = string.Empty;
            switch (rxBaseBandMode)
            {
                case VsgBaseBandMode.Cw:
                    baseBandModeInternal = "CW";
                    break;

                case VsgBaseBandMode.Arb:
                    baseBandModeInternal = "ARB";
                    break;

                default:
                    baseBandModeInternal = "XXXX";
                    break;
            }

            // InvariantCulture keeps the integer text free of culture-specific formatting; the
            // array order table, segment, mode is what the BBM proxy receives.
            baseBandModeCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), baseBandModeInternal });
        }

        /// <summary>
        /// Sets how a segment ends: Trigger maps to TRIGGER and Snumber to SNUMBER; any other value
        /// sends XXXX.
        /// </summary>
        public void SetEndCondition(int tableNumber, int segmentNumber, VsgSequenceRxEndCondition rxEndCondition)
        {

            string endConditionInternal = string.Empty;
            switch (rxEndCondition)
            {
                case VsgSequenceRxEndCondition.Trigger:
                    endConditionInternal = "TRIGGER";
                    break;

                case VsgSequenceRxEndCondition.Snumber:
                    endConditionInternal = "SNUMBER";
                    break;

                default:
                    endConditionInternal = "XXXX";
                    break;
            }

            endConditionCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), endConditionInternal });


        }

        /// <summary>
        /// Formats the frequency with six decimals and a MHZ suffix, e.g. 2412.5 becomes
        /// 2412.500000MHZ; the invariant culture keeps a dot as separator where a comma-decimal
        /// culture would otherwise produce a comma.
        /// </summary>
        public void SetFrequency(int tableNumber, int segmentNumber, double frequencyMHz)
        {
            string frequencyInternal = string.Format(CultureInfo.InvariantCulture, "{0:F6}", frequencyMHz) + "MHZ";
            frequencyCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), frequencyInternal });

        }

        /// <summary>
        /// Formats power to one decimal with a DBM suffix, e.g. -12.34 becomes -12.3DBM; precision
        /// beyond one decimal is rounded away before sending.
        /// </summary>
        public void SetLevel(int tableNumber, int segmentNumber, float powerdB)
        {
            string powerInternal = string.Format(CultureInfo.InvariantCulture, "{0:F1}", powerdB) + "DBM";
            levelCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), powerInternal });

        }

        /// <summary>
        /// Maps Loop to LOOP and Nsegment to NSEGMENT for the RCON proxy; other values send XXXX.
        /// </summary>
        public void SetRepetitionControl(int tableNumber, int segmentNumber, VsgSequenceRxRepetitionControl repetitionControl)
        {

            string repetitionControlInternal = string.Empty;
            switch (repetitionControl)
            {
                case VsgSequenceRxRepetitionControl.Loop:
                    repetitionControlInternal = "LOOP"; 
                    break;

                case VsgSequenceRxRepetitionControl.Nsegment:
                    repetitionControlInternal = "NSEGMENT";
                    break;

                default:
                    repetitionControlInternal = "XXXX";
                    break;
            }

            repetitionControlCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), repetitionControlInternal });

        }

        /// <summary>
        /// The port text is sent as given to the OUTP:STAT proxy, with no mapping or validation, so
        /// its spelling must already match what the instrument accepts.
        /// </summary>
        public void SetOutputPort(int tableNumber, int segmentNumber, string outputPort)
        {
            string outputPortInternal = string.Empty;
            outputPortInternal = outputPort;

            outputPortCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), outputPortInternal });

        }

        /// <summary>
        /// Unlike frequency and level, the delay gets three decimals and no unit suffix, e.g. 1.5
        /// becomes 1.500; the TRIG:DEL proxy's summary gives the unit as ms.
        /// </summary>
        public void SetTriggerDelay(int tableNumber, int segmentNumber, float triggerDelayMs)
        {

            triggerDelayCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), string.Format(CultureInfo.InvariantCulture, "{0:F3}", triggerDelayMs) });
            
        }

        /// <summary>
        /// Maps each of the six named sources to its upper-case token, e.g. WfgEnd to WFGEND and
        /// Wfm2 to WFM2; any other value sends XXXX.
        /// </summary>
        public void SetTriggerSource(int tableNumber, int segmentNumber, VsgTriggerSource triggerSource)
        {
            string triggerSourceInternal = string.Empty;
            switch (triggerSource)
            {
                case VsgTriggerSource.External:
                    triggerSourceInternal = "EXTERNAL";
                    break;

                case VsgTriggerSource.Video:
                    triggerSourceInternal = "VIDEO";
                    break;

                case VsgTriggerSource.WfgEnd:
                    triggerSourceInternal = "WFGEND";
                    break;

                case VsgTriggerSource.Wfm1:
                    triggerSourceInternal = "WFM1";
                    break;

                case VsgTriggerSource.Wfm2:
                    triggerSourceInternal = "WFM2";
                    break;

                case VsgTriggerSource.Wfm3:
                    triggerSourceInternal = "WFM3";
                    break;

                default:
                    triggerSourceInternal = "XXXX";
                    break;
            }

            triggerSourceCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), triggerSourceInternal });

        }

        /// <summary>
        /// Maps On and Off to ON and OFF for the WCTR proxy; other values send XXXX.
        /// </summary>
        public void SetWaveformChangeTrigger(int tableNumber, int segmentNumber, VsgOnOff wctState)
        {

            string waveformChangeTriggerInternal = string.Empty;
            switch (wctState)
            {
                case VsgOnOff.On:
                    waveformChangeTriggerInternal = "ON";
                    break;

                case VsgOnOff.Off:
                    waveformChangeTriggerInternal = "OFF";
                    break;

                default:
                    waveformChangeTriggerInternal = "XXXX";
                    break;
            }

            waveformChangeTriggerCommand.SetValue(new string[] { tableNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), segmentNumber.ToString(System.Globalization.CultureInfo.InvariantCulture), waveformChangeTriggerInternal });

        }

        #endregion

        #region Private Variables

        private VsgArbFileLoadCommand fileLoadCommand;
        private VsgSequenceRxGeneral general;
        private VsgSequenceRxBaseBandModeCommand baseBandModeCommand;
        private VsgSequenceRxEndConditionCommand endConditionCommand;
        private VsgSequenceRxFrequencyCommand frequencyCommand;
        private VsgSequenceRxLevelCommand levelCommand;
        private VsgSequenceRxRepetitionControlCommand repetitionControlCommand;
        private VsgSequenceRxOutputPortCommand outputPortCommand;
        private VsgSequenceRxTriggerDelayCommand triggerDelayCommand;
        private VsgSequenceRxTriggerSourceCommand triggerSourceCommand;
        private VsgSequenceRxWaveformChangeTriggerCommand waveformChangeTriggerCommand;
        private VsgSequenceRxErrorQuery errorQuery;

        #endregion

    }

    /// <summary>
    /// Proxy class for configuring the output port for a segment.
    /// </summary>
    internal class VsgSequenceRxOutputPortCommand : RemoteValueParamCommand<string>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="remoteCommanBranchParent"></param>
        internal VsgSequenceRxOutputPortCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "OUTP:STAT")
        {
        }
    }

    /// <summary>
    /// Query proxy for PATT:SEL whose reply is parsed into ArbWaveformPatternInfo; the class is
    /// public but its constructor internal, so only this assembly can create one.
    /// </summary>
    public class VsgArbWaveformPatternSelectQuery : RemoteQueryCommand<ArbWaveformPatternInfo>
    {
        internal VsgArbWaveformPatternSelectQuery(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "PATT:SEL")
        { }
    }

    /// <summary>
    /// Query proxy for LOAD:STAT whose reply is parsed as an int; as with the pattern query, only
    /// this assembly can construct it.
    /// </summary>
    public class VsgArbFileLoadStatusQuery : RemoteQueryCommand<int>
    {
        internal VsgArbFileLoadStatusQuery(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "LOAD:STAT")
        { }
    }

    /// <summary>
    /// FILE:LOAD: loads a waveform file.
    /// </summary>
    internal class VsgArbFileLoadCommand : RemoteValueParamCommand<string>
    {
        /// <summary>
        /// Used by LoadFile, which passes the file path as the single string value.
        /// </summary>
        internal VsgArbFileLoadCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "FILE:LOAD")
        {
        }
    }

    /// <summary>
    /// BBM: table, segment, base band mode.
    /// </summary>
    internal class VsgSequenceRxBaseBandModeCommand : RemoteValueParamCommand<string>
    {
        internal VsgSequenceRxBaseBandModeCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "BBM")
        {
        }
    }

    /// <summary>
    /// FREQ: table, segment, frequency.
    /// </summary>
    internal class VsgSequenceRxFrequencyCommand : RemoteValueParamCommand<string>
    {
        /// <summary>
        /// Receives the frequency already formatted with its MHZ suffix by SetFrequency.
        /// </summary>
        internal VsgSequenceRxFrequencyCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "FREQ")
        {
        }
    }

    /// <summary>
    /// LEV: table, segment, level.
    /// </summary>
    internal class VsgSequenceRxLevelCommand : RemoteValueParamCommand<string>
    {
        /// <summary>
        /// Receives the level already formatted with its DBM suffix by SetLevel.
        /// </summary>
        internal VsgSequenceRxLevelCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "LEV")
        {
        }
    }

    /// <summary>
    /// RCON: table, segment, repetition control.
    /// </summary>
    internal class VsgSequenceRxRepetitionControlCommand : RemoteValueParamCommand<string>
    {
        internal VsgSequenceRxRepetitionControlCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "RCON")
        {
        }
    }

    /// <summary>
    /// TRIG:DEL: table, segment, trigger delay in ms.
    /// </summary>
    internal class VsgSequenceRxTriggerDelayCommand : RemoteValueParamCommand<string>
    {
        /// <summary>
        /// Receives the delay as a bare three-decimal number from SetTriggerDelay.
        /// </summary>
        internal VsgSequenceRxTriggerDelayCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "TRIG:DEL")
        {
        }
    }

    /// <summary>
    /// WCTR: table, segment, waveform change trigger ON or OFF.
    /// </summary>
    internal class VsgSequenceRxWaveformChangeTriggerCommand : RemoteValueParamCommand<string>
    {
        internal VsgSequenceRxWaveformChangeTriggerCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "WCTR")
        {
        }
    }

    /// <summary>
    /// Derives directly from RemoteQueryCommand rather than MeasurementResultQuery, so the
    /// empty-reply NoResultsException check used by measurement queries is not added here; Error
    /// sends it the table number only after its 1 to 16 check.
    /// </summary>
    internal class VsgSequenceRxErrorQuery : RemoteQueryCommand<VsgSequenceRxError>
    {
        internal VsgSequenceRxErrorQuery(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "ERR")
        {
        }
    }
}
