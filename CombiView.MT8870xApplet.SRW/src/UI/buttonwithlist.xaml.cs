/*
 * Wraps a button, a combo box and a leading text block. The combo box is filled from another items
 * control, its selection and the texts are exposed as properties, and button clicks are re-raised
 * as this control's Click event.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
	/// <summary>
	/// Interaction logic for ButtonWithList.xaml
	/// </summary>
	public partial class ButtonWithList : UserControl
	{
		public ButtonWithList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The empty default handler keeps Click non-null, so ButtonClick can raise it without a
		/// check.
		/// </summary>
		public event RoutedEventHandler Click = delegate { };
		public object SelectedItem
		{
			get { return comboBox.SelectedItem; }
			set { comboBox.SelectedItem = value; }
		}

		public string PreTextBlock
		{
			get { return preTextBlock.Text; }
			set { preTextBlock.Text = value; }
		}

		public string ButtonText
		{
			get { return button.Content.ToString(); }
			set { button.Content = value; }
		}

		public void SetPopUpListBox(ItemsControl selector)
		{
			if (selector != null)
			{
				foreach (var item in selector.Items)
				{
					comboBox.Items.Add(item);
				}
			}
			comboBox.SelectedIndex = 0;
		}

		private void ButtonClick(object sender, RoutedEventArgs e)
		{
			Click(sender, e);
		}
	}
}
