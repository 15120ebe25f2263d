/*
 * Takes part in a mediator exchange that passes VSGMediator state between VSG_Setting_UI
 * instances. SendObject hands a message to a mediator, and the mediator delivers it to the
 * ReceiveObject of every other registered applet. Receiving a message replaces the held
 * VsgMediator, and that setter raises PropertyChanged. The handler subscribed in the constructor
 * then sets ReturnValueFromVsgMediator on the wrapped VSG_Setting_UI when that UI is not the
 * master slot and the received state has MasterTrigger set.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.Mediators
{
    public sealed class ConcreteApplet<T>:IApplet<T>
    {
        /// <summary>
        /// The field starts with a fresh instance. A field initializer bypasses the setter, so no
        /// change event fires at construction.
        /// </summary>
        VSGMediator vsgMediator = new VSGMediator();
        VSG_Setting_UI vSG;

        public ConcreteApplet(VSG_Setting_UI vsg)
        {
            this.vSG = vsg;
            // The applet subscribes to its own event, so every assignment through VsgMediator runs
            // the handler below.
            this.PropertyChanged += new PropertyChangedEventHandler(VsgMediatorPropertyChanged);
        }

        /// <summary>
        /// The handler reacts only to the VsgMediator property. It only ever sets the flag to true
        /// and never clears it.
        /// </summary>
        void VsgMediatorPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
                    if(e.PropertyName == "VsgMediator")
            if(!vSG.MasterSlot && vsgMediator.MasterTrigger)
                vSG.ReturnValueFromVsgMediator = true;

        }

        void IApplet<T>.SendObject(IMediator<T> mediator, T message)
        {
            mediator.DistributeObject(this, message);
        }

        void IApplet<T>.ReceiveObject(T message)
        {
            // The as cast gives null when the message is not a VSGMediator. That null is stored
            // and announced like any other value.
            VsgMediator = message as VSGMediator;
        }

        void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        // create the OnPropertyChanged method to raise the event
        void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public VSGMediator VsgMediator
        {
            get
            {
                return vsgMediator;
            }
            set
            {
                vsgMediator = value;
                OnPropertyChanged("VsgMediator");
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;


        #region IApplet<T> Members

        /// <summary>
        /// Returns the same instance that the public VsgMediator property holds.
        /// </summary>
        VSGMediator IApplet<T>.ReturnObject
        {
            get 
            {
                return VsgMediator;
                
            }

            
        }
        #endregion
    }
}
