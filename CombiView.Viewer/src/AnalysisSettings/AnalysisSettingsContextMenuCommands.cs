/*
 * Defines seven WPF routed UI commands for the analysis-settings context menu, each a static
 * singleton built once by a field initializer and exposed through a read-only property. Menu items
 * and command bindings refer to these properties. WPF routes a command by raising its Executed and
 * CanExecute events through the element tree from the target, and a CommandBinding matches on the
 * command object itself. That shared instance is what links a menu item to whatever handler is
 * bound for it. The class holds no other state and performs no work of its own.
 */
using System.Windows.Input;

namespace Rendalor.SELNOVAN.CombiView.Viewer.AnalysisSettings
{
    /// <summary>
    /// Being static, it cannot be instantiated, and XAML can reach its properties through x:Static.
    /// </summary>
    public static class AnalysisSettingsContextMenuCommands
    {

        /// <summary>
        /// The constructor arguments are, in order, the display text, the command name and the
        /// owner type; a MenuItem with no Header of its own shows this text as its caption.
        /// </summary>
        private static RoutedUICommand expandCommand = new RoutedUICommand("Expand ",
                                                                                "Expand",
                                                                                typeof(AnalysisSettingsContextMenuCommands));
        /// <summary>
        /// Returns the same instance on every call, so a binding registered against this property
        /// and a menu item using it refer to one command.
        /// </summary>
        public static RoutedUICommand ExpandCommand
        {
            get
            {
                return AnalysisSettingsContextMenuCommands.expandCommand;
            }
        }

        private static RoutedUICommand closeCommand = new RoutedUICommand("Close ",
                                                                                "Close",
                                                                                typeof(AnalysisSettingsContextMenuCommands));
        public static RoutedUICommand CloseCommand
        {
            get
            {
                return AnalysisSettingsContextMenuCommands.closeCommand;
            }
        }

        /// <summary>
        /// The name argument has no spaces and differs from the caption; WPF keeps it as the
        /// command's Name, separate from the Text shown to the user.
        /// </summary>
        private static RoutedUICommand expandMeasurementSettingsCommand = new RoutedUICommand("Expand All Measurement Settings",
                                                                                 "ExpandMeasurementSettings",
                                                                                 typeof(AnalysisSettingsContextMenuCommands));
        public static RoutedUICommand ExpandMeasurementSettingsCommand
        {
            get
            {
                return AnalysisSettingsContextMenuCommands.expandMeasurementSettingsCommand;
            }
        }

        private static RoutedUICommand closeMeasurementSettingsCommand = new RoutedUICommand("Close All Measurement Settings",
                                                                                 "CloseMeasurementSettings",
                                                                                 typeof(AnalysisSettingsContextMenuCommands));
        public static RoutedUICommand CloseMeasurementSettingsCommand
        {
            get
            {
                return AnalysisSettingsContextMenuCommands.closeMeasurementSettingsCommand;
            }
        }

        private static RoutedUICommand expandAllAnalysisSettingsCommand = new RoutedUICommand("Expand All Analysis Settings",
                                                                                 "ExpandAllAnalysisSettings",
                                                                                 typeof(AnalysisSettingsContextMenuCommands));
        public static RoutedUICommand ExpandAllAnalysisSettingsCommand
        {
            get
            {
                return AnalysisSettingsContextMenuCommands.expandAllAnalysisSettingsCommand;
            }
        }

        private static RoutedUICommand closeAllAnalysisSettingsCommand = new RoutedUICommand("Close All Analysis Settings",
                                                                                 "CloseAllAnalysisSettings",
                                                                                 typeof(AnalysisSettingsContextMenuCommands));
        public static RoutedUICommand CloseAllAnalysisSettingsCommand
        {
            get
            {
                return AnalysisSettingsContextMenuCommands.closeAllAnalysisSettingsCommand;
            }
        }
        /// <summary>
        /// Follows the same pattern as the others; what gets deleted is decided entirely by the
        /// handler bound to this command, not by anything in this class.
        /// </summary>
        private static RoutedUICommand deleteAllAnalysisSettingsCommand = new RoutedUICommand("Delete All Analysis Settings",
                                                                                 "DeleteAllAnalysisSettings",
                                                                                 typeof(AnalysisSettingsContextMenuCommands));
        public static RoutedUICommand DeleteAllAnalysisSettingsCommand
        {
            get
            {
                return AnalysisSettingsContextMenuCommands.deleteAllAnalysisSettingsCommand;
            }
        }
    }
}
