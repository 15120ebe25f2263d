using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl
{
	[Serializable()]
    /// <summary>
    /// Parameters used by both VSG signal source and VSG GUI as shared variables
    /// </summary>
    public class VSGSharedProperties
    {
        /// <summary>
        /// All these flags start false.
        /// </summary>
        private bool contPlay, flagPow, flagFreq, flagWaveform, flagRunning, flagStop, armed, tracker;
        private int waveformFileFilterSelection;
        /// <summary>
        /// Both start at -1 rather than 0, so a real value of 0 can be told apart from the initial
        /// state.
        /// </summary>
        private int transmitted = -1, vsgPortSelection = -1;
        private bool vsgLaunchFirstTime = true;
        /// <summary>
        /// Control selection starts as "SISO" and the selected file as empty until the GUI sets
        /// them.
        /// </summary>
        private string vsgControlSelection = "SISO";
        private string vsgSelectedFile = "";
        // This property will be used to check if the current sequence will be restarted when customer clicks Play, Standby and Continuous in VSG control sequence mode.
        private bool sequenceReinitialization = true;

        /// <summary>
        /// Starts at 0 and is only changed through the VsgWindowOpenTimes setter.
        /// </summary>
        private int vsgWindowOpenTimes = 0;

        /// <summary>Lock object guarding the flag that determines whether it is safe to dispose the VSG resources</summary>
        private object lockerForSafeToDispose = new object();

        /// <summary>Boolean flag to determine whether it is safe to dispose the VSG resources, for example it cannot be disposed before CheckedAtStartUp is performed</summary>
        private bool safeToDispose = true;

        /// <summary>Lock object guarding the flag that signals the multi-file loading should be cancelled</summary>
        private object lockerForCancelLoading = new object();

        /// <summary>Boolean flag to signal to the composite MIMO objects that the multi-file loading should be cancelled</summary>
        private bool cancelLoading = false;

        public int Transmitted
		{
			get
			{ 
				return transmitted;
			}
			set
			{ 
				transmitted = value;
			}
		}

		public bool ContPlay
		{
			get
            { 
				return contPlay;
			}
			set
            { 
				contPlay = value;
			}
        }

        public bool FlagPow
        { 
            get
            {
                return flagPow;
            }
            set
            {
                flagPow = value;
            }
        }
	
		public bool FlagWaveform
        {
            get
            {
                return flagWaveform;
            }
            set
            {
                flagWaveform = value;
            }
        }

        public bool FlagFreq
        { 
            get
            {
                return flagFreq;
            }
            set
            {
                flagFreq = value;
            }
        }

        public bool FlagRunning
        { 
            get
            {
                return flagRunning;
            }
            set
            {
                flagRunning = value;
			}
		}

        public bool FlagStop
        { 
			get
			{
				return flagStop;
			}
			set
			{
				flagStop = value;
			}
		}

        public bool Armed
        { 
			get
			{
				return armed;
			}
			set
            {
                armed = value;
            }
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The handler is copied to a local, so a subscriber removed between the null check and
            // the call cannot cause a null invocation.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, e);
        }

        protected void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public int VsgPortSelection
        {
            get
            {
                return vsgPortSelection;
            }
            set
            {
                // VsgPortSelection is the only property that raises PropertyChanged, so bindings
                // to the other properties do not refresh on change. The event fires after the
                // field is stored, even when the value is unchanged.
                vsgPortSelection = value;
                OnPropertyChanged("VsgPortSelection");
            }
		}

        public event PropertyChangedEventHandler PropertyChanged;

        public bool VsgLaunchFirstTime
        {
            get
            {
                return vsgLaunchFirstTime;
            }
            set
            {
                vsgLaunchFirstTime = value;
            }
        }

        public bool Tracker {
            get
            {
                return tracker;
            }
            set
            {
                tracker = value;
            }        
        }

        public int WaveformFileFilterSelection
        { 
            get
            {
                return waveformFileFilterSelection;
            }
            set
            {
                waveformFileFilterSelection = value;
            }
        }

        public string VsgControlSelection
        { 
			get
			{
                return vsgControlSelection;
			}
			set
            {
                vsgControlSelection = value;
            }
        }

        public string VsgSelectedFile
        { 
			get
			{
				return vsgSelectedFile;
			}
			set
            {
                vsgSelectedFile = value;
            }
        }

        public bool SequenceReinitialization
        {
            get
            {
                return sequenceReinitialization;
            }
            set
            {
                sequenceReinitialization = value;
            }
        }
	
		public int VsgWindowOpenTimes
        {
			get
			{
				return vsgWindowOpenTimes;
			}
			set
			{
				vsgWindowOpenTimes = value;
			}
        }

        public bool SafeToDispose
        {
            get
            {
                // Only SafeToDispose and CancelLoading take a lock. Each has its own lock object,
                // so reading one never waits on the other. The other properties have no
                // synchronisation.
                lock (lockerForSafeToDispose)
                {
                    return safeToDispose;
                }
            }
            set
            {
                lock (lockerForSafeToDispose)
                {
                    safeToDispose = value;
                }
            }
        }

        public bool CancelLoading
        {
            get
            {
                // CancelLoading starts false. Setting it true stays in effect until something sets
                // it back.
                lock (lockerForCancelLoading)
                {
                    return cancelLoading;
                }
            }
            set
            {
                lock (lockerForCancelLoading)
                {
                    cancelLoading = value;
                }
            }
        }
    }
}
