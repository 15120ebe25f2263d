/*
 * Defines an applet in the mediator exchange: it sends through a mediator, receives messages, and
 * exposes its current VSGMediator state.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.Mediators
{
    public interface IApplet<T>
    {
        void SendObject(IMediator<T> mediator,T message);
        void ReceiveObject(T message);
        VSGMediator ReturnObject { get; }
    }
}
