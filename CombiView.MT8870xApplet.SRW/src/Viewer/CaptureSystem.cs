/*
 * Adapts an SRW applet's capture controller and capture configuration to the viewer's
 * capture-control, panel and trigger-indicator interfaces. The constructor wraps the controller's
 * single, continuous and stop capture calls in command objects and subscribes to events from both
 * the configuration and the controller. After that, auto-level requests go to the controller, and
 * only TriggerType and IsWaiting changes are passed on as this object's own notifications.
 * HostingPanelReference places a capture settings control inside the host panel.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class CaptureSystem : ICaptureControl, ICombiViewPanel, ITriggerIndicator, INotifyPropertyChanged
    {
        #region Events
        /// <summary>
        /// The empty delegate lets the relay handlers raise PropertyChanged without checking for
        /// null.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        #endregion
        #region Constructors
        public CaptureSystem(Applet.SRWApplet srwApplet)
        {
            this.srwApplet = srwApplet;

            playCommand = new CaptureControl.CaptureCommand(srwApplet.CaptureControl, () => srwApplet.CaptureControl.StartCapture(), false);
            playContinuousCommand = new CaptureControl.CaptureCommand(srwApplet.CaptureControl, () => srwApplet.CaptureControl.StartContinuousCapture(), false);
            stopCommand = new CaptureControl.CaptureCommand(srwApplet.CaptureControl, () => srwApplet.CaptureControl.StopCapture(), true);

            // These subscriptions drive the auto-level forwarding and the relayed notifications,
            // so nothing is forwarded for events raised before construction.
            srwApplet.CaptureConfig.AutoLevelEvent += CaptureConfigAutoLevelEvent;
            srwApplet.CaptureConfig.PropertyChanged += CaptureConfigPropertyChanged;
            srwApplet.CaptureControl.PropertyChanged += CaptureControlPropertyChanged;
        }
        #endregion
        #region Fields
        // the play command
        private ICommand playContinuousCommand;
        private ICommand playCommand;
        // stop command
        private ICommand stopCommand;
        // the applet
        private Applet.SRWApplet srwApplet;
        #endregion
        #region ICaptureControl Members

        public ICommand CaptureConfigurationCommand
        {
            get { return null; }
        }


        public ICommand PlayContinuousCommand
        {
            get { return playContinuousCommand; }
        }


        public ICommand PlayOnceCommand
        {
            get { return playCommand; }
        }


        public ICommand StopPlayCommand
        {
            get { return stopCommand; }
        }
        #endregion


        public void HostingPanelReference(Panel hostingPanel)
        {
            // try to find the stack panel
            var stackPanel = Rendalor.SELNOVAN.CombiView.UI.Helpers.FindFrameworkElement(hostingPanel, "stackPanel") as StackPanel;
            // add the capture controls
            var captureConfiguration = new UI.CaptureConfigurationSettings(srwApplet);
            captureConfiguration.HorizontalAlignment = HorizontalAlignment.Center;
            stackPanel.Children.Add(captureConfiguration);
        }

        public bool IsWaiting
        {
            // Read live from the controller on every access; CaptureControlPropertyChanged
            // announces when it changes.
            get { return srwApplet.CaptureControl.IsWaiting; }
        }

        public TriggerType TriggerType
        {
            get { return srwApplet.CaptureConfig.TriggerType; }
        }

        void CaptureConfigAutoLevelEvent(object sender, EventArgs e)
        {
            srwApplet.CaptureControl.StartAutoLevel();
        }

        void CaptureConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The original event args are reused unchanged, so listeners receive the same
            // "TriggerType" name that this class exposes as a property.
            if (e.PropertyName == "TriggerType")
                PropertyChanged(this, e);
        }

        void CaptureControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Controller notifications for any other property are dropped.
            if (e.PropertyName == "IsWaiting")
                PropertyChanged(this, e);
        }
    }
}
