/*
 * Defines the hub that holds the registered applets and relays a sender's message to the others.
 */
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.Mediators
{
    public interface IMediator<T>
    {
        Collection<IApplet<T>> AppletList { get; }

        void DistributeObject(IApplet<T> sender,T message);

        void Register(IApplet<T> applet);

        void UnRegister(IApplet<T> applet);


    }
}
