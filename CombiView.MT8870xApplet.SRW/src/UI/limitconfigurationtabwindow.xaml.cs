/*
 * Dialog that shows limit configurations as tabs, one per item of the collection, and closes on OK
 * only when no limit reports an error.
 */
using System;
using System.Windows;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows.Controls;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
	/// <summary>
	/// Interaction logic for LimitConfigurationTabWindow.xaml
	/// </summary>
	public partial class LimitConfigurationTabWindow : Window
	{
		ConfigLimitsAll configLimitsAll;
		public LimitConfigurationTabWindow(ConfigLimitsAll configLimitsAll)
		{
			this.configLimitsAll = configLimitsAll;
			InitializeComponent();
			Tabs.ItemsSource = configLimitsAll;

			// This is set after ItemsSource so that the index refers to the bound tabs.
			Tabs.SelectedIndex = configLimitsAll.InitialTabIndex;
		}

		public ConfigLimitsAll ConfigLimitsAll
		{
			get { return configLimitsAll; }
		}

		/// <summary>
		/// Joins each non-empty Error with CRLF and trims the trailing break. Errors "A" and "B"
		/// give "A\r\nB", and no errors give an empty string.
		/// </summary>
		private string GetLimitErrors()
		{
			string limitErrors = string.Empty;

			foreach(var limitStd in configLimitsAll)
				foreach (var limit in limitStd)
				{
					var error = limit.Error;
					if (!string.IsNullOrEmpty(error))
						limitErrors += string.Format("{0}\r\n", error);
				}


			return limitErrors.TrimEnd('\r', '\n');
		}

		private void OKButtonClick(object sender, RoutedEventArgs e)
		{
			string errors = GetLimitErrors();

			if (string.IsNullOrEmpty(errors))
				Close();
			else
				MessageBox.Show(errors, "Entry Error");
		}
    }
}
