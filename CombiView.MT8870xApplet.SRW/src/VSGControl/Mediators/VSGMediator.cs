/*
 * Holds the state exchanged between VSG applets: the master trigger, the arm flag, the active
 * slave value, and the master frequency, packet and power values. Every setter except ActiveSlave
 * stores its value and raises PropertyChanged with the property's name. The event is protected, so
 * only this class or a derived class can subscribe to it.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.Mediators
{
    public class VSGMediator
    {
        private bool masterTrigger;
        private int activeSlave;
        private bool armSlave;
        private int masterFreq;
        private int masterPacket;
        private int masterPow;

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // Handlers receive the boxed MasterTrigger value as the sender, not this instance.
            if (PropertyChanged != null)
                PropertyChanged(MasterTrigger, e);
        }

        // create the OnPropertyChanged method to raise the event
        protected void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected event PropertyChangedEventHandler PropertyChanged;

        public bool MasterTrigger
        {
            get { return masterTrigger; }
            set
            {
                masterTrigger = value;
                OnPropertyChanged("MasterTrigger");
            }
        }

        public int ActiveSlave
        {
            get { return activeSlave; }
            set
            {
                // ActiveSlave raises no event of its own. When the new value is positive and lower
                // than the current one while MasterTrigger is already true, MasterTrigger is
                // assigned true again, and that raises a MasterTrigger notification. For example,
                // going from 3 to 2 with the trigger set notifies, but going from 3 to 0 or from 2
                // to 3 does not.
                if (activeSlave > value && MasterTrigger == true && value > 0)
                    MasterTrigger = true;
                activeSlave = value;
            }
        }

        public bool ArmSlave
        {
            get { return armSlave; }
            set
            {
                armSlave = value;
                OnPropertyChanged("ArmSlave");
            }
        }

        public int MasterFreq
        {
            get { return masterFreq; }
            set
            {
                masterFreq = value;
                OnPropertyChanged("MasterFreq");
            }
        }

        public int MasterPacket
        {
            get { return masterPacket; }
            set
            {
                masterPacket = value;
                OnPropertyChanged("MasterPacket");
            }
        }

        public int MasterPow
        {
            get { return masterPow; }
            set
            {
                masterPow = value;
                OnPropertyChanged("MasterPow");
            }
        }
    }
}
