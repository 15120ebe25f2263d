using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl
{
    /// <summary>
    /// State shared by every VSG control instance in the process. There is no instance, so change
    /// notification goes through the static PropertyChanged event.
    /// </summary>
    public static class SharedPropertiesBetweenVSGs
    {
        #region Notifying properties

        private static bool masterTrigger = false;
        private static int activeSlave = 0;

        //specific master values so that the slaves can try to sync with the master
        private static bool masterFound = false;
        /// <summary>
        /// Master values start at zero and keep that value until MasterFound is true.
        /// </summary>
        private static int masterFreq = 0;
        private static int masterPacket = 0;
        private static double masterPow = 0;

        // The MasterTrigger is set when an instance is set up and ready to transmit
        public static bool MasterTrigger
        {
            get { return masterTrigger; }
            set { masterTrigger = value; OnPropertyChanged("MasterTrigger"); }
        }

        // ActiveSlave indicates which slave should be running thread
        public static int ActiveSlave
        {
            get { return activeSlave; }
            // Setting ActiveSlave raises no PropertyChanged, so subscribers must read it when they
            // need it.
            set { activeSlave = value; }
        }

        //Master found indicates a master instance has been found and can be synchronised with
        public static bool MasterFound
        {
            get { return masterFound; }
            set { masterFound = value; OnPropertyChanged("MasterFound"); }
        }

        //Master Control values that are only updated while a master has been found
        public static int MasterFreq
        {
            get { return masterFreq; }
            // Writes are dropped silently while MasterFound is false, so set MasterFound first,
            // then push frequency, packet and power. Clearing MasterFound keeps the last values.
            set { if (MasterFound) { masterFreq = value; OnPropertyChanged("MasterFreq"); } }
        }
        public static int MasterPacket
        {
            get { return masterPacket; }
            set { if (MasterFound) { masterPacket = value; OnPropertyChanged("MasterPacket"); } }
        }

        public static double MasterPow
        {
            get { return masterPow; }
            set { if (MasterFound) { masterPow = value; OnPropertyChanged("MasterPow"); } }
        }
        #endregion

        #region notifying
        // This provides all the notifying features for properties
        public static event PropertyChangedEventHandler PropertyChanged;

        // provide a way for all out properties to make use of the notifying OnPropertyChanged Handler
        public static void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The local copy keeps an unsubscribe between the null check and the call from leaving
            // a null delegate.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                // The sender is the current MasterTrigger value, boxed. Identify the change by
                // e.PropertyName.
                handler(SharedPropertiesBetweenVSGs.MasterTrigger, e);
            }
        }
        // Overload method to pass the property name when being called
        public static void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
