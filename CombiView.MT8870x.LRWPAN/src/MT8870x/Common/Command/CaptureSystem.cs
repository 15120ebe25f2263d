/*
 * Tracks which capture buttons may run. Three capture commands are created against this object.
 * The internal Play handlers and the Stop handler set the commands' CanExecuteCommand flags in
 * opposite directions, Stop also clears VisaMain.IsMeasuring, and each handler announces the
 * change through PropertyChanged using the ENABLE or DISABLE name. DisableCaptureButton turns
 * every command off, stops the continuous timer if one was assigned, and disables the panel's
 * Apply. The commands must exist before any flag is touched, so the constructor builds them first.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

    public class CaptureSystem : INotifyPropertyChanged, ICaptureControl, ICombiViewPanel, ITriggerIndicator
    {
        /// <summary>
        /// Used as the property name in PropertyChanged notifications, so listeners can tell an
        /// enable from a disable rather than a real property change.
        /// </summary>
        public const string ENABLE = "EnableCaptureButton";
        public const string DISABLE = "DisableCaptureButton";

        private BaseCaptureCommand playContinuous;
        public ICommand PlayContinuousCommand
        {
            get { return (ICommand)playContinuous; }
        }
        private BaseCaptureCommand playOnce;
        public ICommand PlayOnceCommand
        {
            get { return (ICommand)playOnce; }
        }
        private BaseCaptureCommand stopPlay;
        public ICommand StopPlayCommand
        {
            get { return (ICommand)stopPlay; }
        }
        public ICommand CaptureConfigurationCommand
        {
            get { return null; }
        }
        public BasePanel Panel;
        public void CreateICommandBindings()
        {
            playContinuous = new PlayContinuousCommand(this);
            playOnce = new PlayOnceCommand(this);
            stopPlay = new StopPlayCommand(this);
        }
        /// <summary>
        /// Starting with an empty delegate lets every method raise the event without a null check,
        /// even when nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate {};
        // Constructor.
        public CaptureSystem(BasePanel panel)
        {
            Panel = panel;
            // Must run before the next two lines, which set flags on the commands it creates.
            CreateICommandBindings();
            playContinuous.CanExecuteCommand = true;
            playOnce.CanExecuteCommand = true;
            _triggerType = TriggerType.None;
            _isWaiting = false;
        }

        // Invoked when the system Play button is pressed
        internal void PlaySystemOnce()
        {
            playOnce.CanExecuteCommand = false;
            playContinuous.CanExecuteCommand = false;
            stopPlay.CanExecuteCommand = true;
            // Makes the same three flag changes as PlaySystemContinuous, so while a capture runs
            // only Stop is usable.
            PropertyChanged(this, new PropertyChangedEventArgs(DISABLE));
        }

        // Invoked when the system Play button is pressed
        internal void PlaySystemContinuous()
        {
            playOnce.CanExecuteCommand = false;
            playContinuous.CanExecuteCommand = false;
            stopPlay.CanExecuteCommand = true;
            PropertyChanged(this, new PropertyChangedEventArgs(DISABLE));
        }

        // Invoked when the system stop button is pressed
        internal void StopSystemPlay()
        {
            playOnce.CanExecuteCommand = true;
            playContinuous.CanExecuteCommand = true;
            stopPlay.CanExecuteCommand = false;
            VisaMain.IsMeasuring = false;
            PropertyChanged(this, new PropertyChangedEventArgs(ENABLE));
        }

        public void DisableCaptureButton()
        {
            // The timer is only assigned through the property, so it may still be null here.
            if (null != PlayContinuousTimer)
            {
                PlayContinuousTimer.Stop();
            }
            playOnce.CanExecuteCommand = false;
            playContinuous.CanExecuteCommand = false;
            stopPlay.CanExecuteCommand = false;
            Panel.SetApplyEnable(false);
            VisaMain.IsMeasuring = false;
            PropertyChanged(this, new PropertyChangedEventArgs(ENABLE));
        }

        // For keyboard input
       	public bool CanStopPlay
		{
            // Reflects the stop command's flag, so it becomes true after either Play handler and
            // false after StopSystemPlay or DisableCaptureButton.
            get { return (bool)stopPlay.CanExecuteCommand; }
        }

        public void HostingPanelReference(Panel hostingPanel)
        {
        }

        public DispatcherTimer PlayContinuousTimer { get; set; }

        /// <summary>
        /// Both this field and _triggerType are assigned only in the constructor, so IsWaiting
        /// reads false and TriggerType reads None.
        /// </summary>
        bool _isWaiting;
        public bool IsWaiting
        {
            get
            {
                return _isWaiting;
            }
        }

        TriggerType _triggerType;
        public TriggerType TriggerType
        {
            get
            {
                return _triggerType;
            }
        }
    }
}
