/*
 * Stores one module's saved VSG settings as a plain set of properties. Each property reads and
 * writes its own field, with no validation and no change notification, so any value a caller
 * assigns is kept as given. Most fields start at their type defaults, but the waveform file,
 * frequency, packet, power and the two button states have explicit starting values.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl
{
    /// <summary>
    /// Saved settings for an individual module.
    /// </summary>
    public class VSGSavedSettings
    {
        /// <summary>
        /// Null until it is assigned, because the field has no initializer.
        /// </summary>
        string moduleSerial;
        int vsgSyncSetting;
        int modulationSetting;
        int waveformTypeSetting;
        /// <summary>
        /// Starts as an empty string rather than null, so reading it before any assignment is safe
        /// for string operations.
        /// </summary>
        string waveformFileSetting = "";
        int patternSetting;
        bool freqChannelSetting;
        /// <summary>
        /// Defaults that apply until a saved value is assigned: frequency 2412, packet 100 and
        /// power -10.
        /// </summary>
        int freqSetting = 2412;
        int packetSetting = 100;
        double powSetting = -10;

        bool trackSetting;
        bool contSetting;
        bool trackMasterSetting;
        /// <summary>
        /// Both button states start enabled, unlike the other boolean settings, which start false.
        /// </summary>
        bool transmitButtonEnableState = true;
        bool waveInfoButtonEnableState = true;


        public string ModuleSerial
        {
            get { return moduleSerial; }
            set { moduleSerial = value; }
        }

        public int VsgSyncSetting
        {
            get { return vsgSyncSetting; }
            set { vsgSyncSetting = value; }
        }

        public int ModulationSetting
        {
            get { return modulationSetting; }
            set { modulationSetting = value; }
        }

        public int WaveformTypeSetting
        {
            get { return waveformTypeSetting; }
            set { waveformTypeSetting = value; }
        }

        public string WaveformFileSetting
        {
            get { return waveformFileSetting; }
            set { waveformFileSetting = value; }
        }

        public int PatternSetting
        {
            get { return patternSetting; }
            set { patternSetting = value; }
        }

        public bool FreqChannelSetting
        {
            get { return freqChannelSetting; }
            set { freqChannelSetting = value; }
        }

        /// <summary>
        /// FreqSettings, with a plural name, is the only accessor for freqSetting, so callers must
        /// use this spelling.
        /// </summary>
        public int FreqSettings
        {
            get { return freqSetting; }
            set { freqSetting = value; }
        }

        public int PacketSetting
        {
            get { return packetSetting; }
            set { packetSetting = value; }
        }

        public double PowSetting
        {
            get { return powSetting; }
            set { powSetting = value; }
        }

        public bool TrackSetting
        {
            get { return trackSetting; }
            set { trackSetting = value; }
        }

        public bool ContSetting
        {
            get { return contSetting; }
            set { contSetting = value; }
        }

        public bool TrackMasterSetting
        {
            get { return trackMasterSetting; }
            set { trackMasterSetting = value; }
        }

        public bool TransmitButtonEnableState
        {
            get { return transmitButtonEnableState; }
            set { transmitButtonEnableState = value; }
        }

        public bool WaveInfoButtonEnableState
        {
            get { return waveInfoButtonEnableState; }
            set { waveInfoButtonEnableState = value; }
        }
    }
}
