/*
 * Shows status text in a window. The text is set once through AddInfoNonContinuous, or kept
 * current through AddInfo, which subscribes to a VSG_Setting_UI. Each text update also clears any
 * application-wide mouse cursor override.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl
{
    /// <summary>
    /// Logic behind ModelessMessageBox.xaml
    /// </summary>
    public partial class ModelessMessageBox : Window
    {
        private VSG_Setting_UI VSG;
        private string info = "";

        public ModelessMessageBox()
        {
            this.InitializeComponent();
            this.Title = "Information";
            this.Focus();
        }
        public void AddInfoNonContinuous(string info)
        { 
            Info_txtBox.Text = info;
            // Setting OverrideCursor to null hands cursor control back to the individual elements.
            Mouse.OverrideCursor = null;
        }

        public void AddInfo(VSG_Setting_UI VSG)
        { 
            this.VSG = VSG;
            VSG.PropertyChanged += new PropertyChangedEventHandler(InfoPropertyChanged);
        }

        public void UpdateInfo()
        { 
            Info_txtBox.Text = info;
            Mouse.OverrideCursor = null;
        }

        private void InfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "OrganisedString")
            {
                // The string is stored before UpdateInfo is queued so that UpdateInfo reads the
                // newest value when it runs. If several changes arrive first, only the last one is
                // shown.
                info = VSG.OrganisedString;

                this.Dispatcher.BeginInvoke(new Action(UpdateInfo), DispatcherPriority.Background);                               
            }           
        }
        
        private void OK_btn_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }   
   }
}
