/*
 * Exposes the settings' apply action as a WPF command whose availability follows the settings'
 * CanApplySettings flag. The constructor subscribes to the settings' PropertyChanged event. When
 * that flag changes, CanExecuteChanged is raised on the apply button's dispatcher thread so bound
 * controls can query CanExecute again.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Extensions;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    internal class ApplyButtonCommand : ICommand
    {
        private IAnalysisSettings settings;
        private Button applyButton;

        public ApplyButtonCommand(IAnalysisSettings settings, Button applyButton)
        {
            this.settings = settings;
            this.applyButton = applyButton;
            settings.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Changed_PropertyChanged);
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return settings.CanApplySettings;
        }

        public void Execute(object parameter)
        {
            // The flag is checked again because a command can be run directly without asking
            // CanExecute first; such a call fails loudly instead of applying anyway.
            if (!settings.CanApplySettings)
            {
                throw new InvalidOperationException("Unable to apply the settings as the CanApplySettings property is set to false.");
            }

            settings.ApplySettings();
        }

        private void Changed_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The match is on the literal name string, so any other property change is ignored and
            // renaming the property would stop updates.
            if (e.PropertyName == "CanApplySettings")
            {
                // Settings may report changes from a worker thread; Invoke moves the raise onto
                // the UI thread and blocks the caller until it has run.
                if (applyButton.Dispatcher.CheckAccess())
                {
                    EventArgs.Empty.OnEventRaise(sender, ref CanExecuteChanged);
                }
                else
                {
                    applyButton.Dispatcher.Invoke(new Action(() => EventArgs.Empty.OnEventRaise(sender, ref CanExecuteChanged)));
                }
            }
        }
    }
}
