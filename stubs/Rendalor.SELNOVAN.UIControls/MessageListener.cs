// Stand-in for the outside Rendalor.SELNOVAN.UIControls library: only the members CombiView calls.
using System;
using System.Windows;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.UIControls
{
    /// <summary>
    /// Receives the progress messages shown on the splash window. It belongs to the thread that
    /// first reads <see cref="Instance"/>, which must be the splash window's thread.
    /// </summary>
    public class MessageListener : DependencyObject
    {
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(MessageListener), new PropertyMetadata(string.Empty));

        private static MessageListener instance;

        private MessageListener()
        {
        }

        public static MessageListener Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageListener();
                }

                return instance;
            }
        }

        /// <summary>
        /// Gets the message shown on the splash window.
        /// </summary>
        public string Message
        {
            get { return (string)this.GetValue(MessageProperty); }
            private set { this.SetValue(MessageProperty, value); }
        }

        /// <summary>
        /// Shows <paramref name="message"/> and lets the splash window render it before returning.
        /// </summary>
        public void ReceiveMessage(string message)
        {
            this.Message = message;
            this.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));
        }
    }
}
