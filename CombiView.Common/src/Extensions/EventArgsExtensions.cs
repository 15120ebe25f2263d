using System;
using System.Threading;

namespace Rendalor.SELNOVAN.CombiView.Extensions
{
    /// <summary>
    /// Raises an event from its delegate field: the field is read once, so a handler removed on
    /// another thread at the same time cannot leave a null delegate to be called.
    /// </summary>
    public static class EventArgsExtensions
    {
        public static void OnEventRaise<T>(this T e, object sender, ref EventHandler<T> eventHandler) where T : EventArgs
        {
            EventHandler<T> handler = Volatile.Read(ref eventHandler);
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        public static void OnEventRaise(this EventArgs e, object sender, ref EventHandler eventHandler)
        {
            EventHandler handler = Volatile.Read(ref eventHandler);
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }
}
