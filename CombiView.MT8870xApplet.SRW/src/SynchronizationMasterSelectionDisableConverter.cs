namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// An IValueConverter that enables/disables the combo box that indicates whether an instrument is the synchronization master.
    /// </summary>
    public class SynchronizationMasterSelectionDisableConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>true if no instrument is attached at the selected slot.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // If an instrument is not connected at the selected slot then disable the combobox
            if (value == null)
            {
                // A null value means no instrument is bound to the slot, and the result true
                // disables the combo box.
                return true;
            }

            var viewModel = value as SynchronizationMasterDisplay;
            if (viewModel == null)
            {
                // Any value that is not a SynchronizationMasterDisplay is handled the same way as
                // an empty slot.
                return true;
            }

            // An instrument counts as attached only when it has a serial number; null or empty
            // returns true and so disables the selection.
            return string.IsNullOrEmpty(viewModel.SerialNumber);
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>Not used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is one-way; a two-way binding using this converter would throw here.
            throw new NotImplementedException();
        }

        #endregion
    }
}
