/*
 * Defines command bases whose CanExecute ignores its parameter and returns a stored flag, a base
 * that holds a CaptureSystem, and a command that stops playback. Setting CanExecuteCommand stores
 * the flag and then raises CanExecuteChanged through an extension helper, so that bound controls
 * query CanExecute again. StopPlayCommand.Execute always stops system play first, and then handles
 * the continuous-play timer.
 */
using Rendalor.SELNOVAN.CombiView.Extensions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command
{
	public abstract class BaseCommand : System.Windows.Input.ICommand
	{
		public abstract void Execute(object parameter);

		public event System.EventHandler CanExecuteChanged;

		private bool canExecute;

		public bool CanExecuteCommand
		{
			get { return this.canExecute; }
			set
			{
				this.canExecute = value;
				this.OnCanExecuteChanged();
			}
		}

		public bool CanExecute(object parameter)
		{
			return this.canExecute;
		}

		private void OnCanExecuteChanged()
		{
			System.EventArgs.Empty.OnEventRaise(this, ref this.CanExecuteChanged);
		}
	}

	public abstract class BaseCaptureCommand : BaseCommand
	{
		public BaseCaptureCommand(CaptureSystem captureSystem)
		{
			this.captureSystem = captureSystem;
		}

		private CaptureSystem captureSystem;
		protected CaptureSystem CaptureSystem
		{
			get
			{
				return this.captureSystem;
			}
		}
	}

	class StopPlayCommand : BaseCaptureCommand
	{
		public StopPlayCommand(CaptureSystem captureSystem)
			: base(captureSystem)
		{
		}

		public override void Execute(object parameter)
		{
			this.CaptureSystem.StopSystemPlay();
			// With no continuous-play timer, only StopSystemPlay runs and the panel's apply
			// control is left as it is.
			if (this.CaptureSystem.PlayContinuousTimer != null)
			{
				this.CaptureSystem.PlayContinuousTimer.Stop();
				this.CaptureSystem.Panel.SetApplyEnable(true);
			}
		}
			
	}
}
