/*
 * Keeps a list of registered applets and relays each distributed message to every one of them
 * except the sender. It also exposes the instrument identity given at construction as MasterID.
 */
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.Mediators
{
    public sealed class ConcreteMediator<T> : IMediator<T>
    {

        private Rendalor.SELNOVAN.Instrument.Identity masterID;
        private Collection<IApplet<T>> appletList = new Collection<IApplet<T>>();

        public ConcreteMediator(Rendalor.SELNOVAN.Instrument.Identity name)
        {
            masterID = name;
        }

        public Rendalor.SELNOVAN.Instrument.Identity MasterID { get { return masterID; } }

        Collection<IApplet<T>> IMediator<T>.AppletList
        {
            get { return appletList; }
        }

        /// <summary>
        /// Duplicates are not rejected, so an applet registered twice receives each message twice.
        /// UnRegister removes one occurrence per call.
        /// </summary>
        void IMediator<T>.Register(IApplet<T> applet)
        {
            appletList.Add(applet);
        }

        void IMediator<T>.UnRegister(IApplet<T> applet)
        {
            appletList.Remove(applet);
        }

        void IMediator<T>.DistributeObject(IApplet<T> sender, T message)
        {
            foreach (var a in appletList)
            {
                // The sender is excluded by reference comparison, so it never receives its own
                // message. Receivers must not register or unregister during this loop, because
                // changing the collection while it is being enumerated throws
                // InvalidOperationException.
                if (a != sender)
                    a.ReceiveObject(message);
            }
        }
    }
}
