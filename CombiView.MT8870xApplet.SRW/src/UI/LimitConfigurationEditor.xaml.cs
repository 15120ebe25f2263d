/*
 * Exposes an ItemsSource collection on the limit configuration editor as a dependency property, so
 * it can be set through data binding as well as from code.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public partial class LimitConfigurationEditor
    {
        /// <summary>
        /// Registered without property metadata, so the value is null until a caller or a binding
        /// sets it.
        /// </summary>
        private static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(LimitConfigurationEditor));

        public LimitConfigurationEditor()
        {
            InitializeComponent();
        }

        public IEnumerable ItemsSource
        {
            get => (IEnumerable) GetValue(ItemsSourceProperty);

            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
