/*
 * Shows an about dialog for an applet, or for one node of an applet, together with an instrument's
 * identity. The constructor reads the applet or node information and the instrument identity once.
 * It formats them into strings and stores them in dependency properties that support data binding.
 * The window title is built from the formatted applet name, and the OK button only closes the
 * window.
 */
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    /// <summary>
    /// Interaction logic for HelpAboutWindow.xaml
    /// </summary>
    public partial class HelpAboutWindow : Window
    {
        /// <summary>
        /// Registered without metadata, so each of these string properties is null until the
        /// constructor sets it; the registered names match the wrapper properties below.
        /// </summary>
        public static readonly DependencyProperty AppletNameProperty =
                DependencyProperty.Register("AppletName",
                                typeof(string),
                                typeof(HelpAboutWindow));

        public static readonly DependencyProperty AppletVersionProperty =
                DependencyProperty.Register("AppletVersion",
                                typeof(string),
                                typeof(HelpAboutWindow));

        public static readonly DependencyProperty AppletPartNumberProperty =
                DependencyProperty.Register("AppletPartNumber",
                                typeof(string),
                                typeof(HelpAboutWindow));

        public static readonly DependencyProperty AppletDescriptionProperty =
        DependencyProperty.Register("AppletDescription",
                        typeof(string),
                        typeof(HelpAboutWindow));

        public static readonly DependencyProperty InstrumentNameProperty =
                DependencyProperty.Register("InstrumentName",
                typeof(string),
                typeof(HelpAboutWindow));

        public static readonly DependencyProperty InstrumentSerialNumberProperty =
                DependencyProperty.Register("InstrumentSerialNumber",
                typeof(string),
                typeof(HelpAboutWindow));

        public static readonly DependencyProperty InstrumentVersionProperty =
                    DependencyProperty.Register("InstrumentVersion",
                    typeof(string),
                    typeof(HelpAboutWindow));

        /// <summary>
        /// Initializes a new instance of the HelpAboutWindow class.
        /// </summary>
        public HelpAboutWindow(BaseAppletNodeInformation appletNodeBaseInfo, Identity instrument)
        {
            this.InitializeComponent();

            System.Version appletVersion;
            // A node is described by its parent applet's version, name and part number but by its
            // own description. Its name is shown as the applet name with the node name in
            // brackets, such as Scope (Trace).
            if (appletNodeBaseInfo is AppletNodeInformation)
            {
                AppletNodeInformation appletNodeInformation = appletNodeBaseInfo as AppletNodeInformation;
                appletVersion = appletNodeInformation.ParentAppletInfo.Version;
                this.AppletName = appletNodeInformation.ParentAppletInfo.Name + " (" + appletNodeInformation.Name + ")";
                this.AppletPartNumber = appletNodeInformation.ParentAppletInfo.PartNumber;
                this.AppletDescription = appletNodeInformation.Description;
            }
            else if (appletNodeBaseInfo is AppletInformation)
            {
                AppletInformation appletInformation = appletNodeBaseInfo as AppletInformation;
                appletVersion = appletInformation.Version;
                this.AppletName = appletInformation.Name;
                this.AppletPartNumber = appletInformation.PartNumber;
                this.AppletDescription = appletInformation.Description;
            }
            else
            {
                // Only the two handled kinds are accepted; anything else, including null, throws
                // here before any applet property is set.
                throw new System.ArgumentException("Unexpected type of node information.", "appletNodeBaseInfo");
            }

            this.AppletVersion = string.Format("{0}.{1} (Build: {2}.{3})", appletVersion.Major, appletVersion.Minor, appletVersion.Build, appletVersion.Revision);

            // Company and model are joined by a space, and the version gets a V prefix, so a
            // version of 3.1 reads V3.1.
            this.InstrumentName = instrument.Company + " " + instrument.Model;
            this.InstrumentSerialNumber = instrument.Serial;
            this.InstrumentVersion = "V" + instrument.Version;

            // Read after the applet branches, so the title uses the name just formatted, including
            // any node name.
            this.Title = "About " + AppletName;
        }

        #region Dependency Properties Wrappers

        /// <summary>
        /// These are plain CLR wrappers over the dependency properties. Bindings set the registered
        /// property directly and bypass the wrappers, so the wrappers should hold no extra logic.
        /// </summary>
        public string AppletName 
        { 
            get { return (string)GetValue(AppletNameProperty); } 
            set { SetValue(AppletNameProperty, value); } 
        }
        public string AppletVersion
        {
            get { return (string)GetValue(AppletVersionProperty); }
            set { SetValue(AppletVersionProperty, value); }
        }
        public string AppletPartNumber
        {
            get { return (string)GetValue(AppletPartNumberProperty); }
            set { SetValue(AppletPartNumberProperty, value); }
        }
        public string AppletDescription
        {
            get { return (string)GetValue(AppletDescriptionProperty); }
            set { SetValue(AppletDescriptionProperty, value); }
        }
        public string InstrumentName 
        { 
            get { return (string)GetValue(InstrumentNameProperty); }
            set { SetValue(InstrumentNameProperty, value); }
        }
        public string InstrumentSerialNumber 
        {
            get { return (string)GetValue(InstrumentSerialNumberProperty); }
            set { SetValue(InstrumentSerialNumberProperty, value); }
        }
        public string InstrumentVersion
        {
            get { return (string)GetValue(InstrumentVersionProperty); }
            set { SetValue(InstrumentVersionProperty, value); }
        }


        #endregion

        #region WPF Event Handlers

        /// <summary>
        /// Closing is the only action and no dialog result is set, so OK cannot be told apart from
        /// closing the window another way.
        /// </summary>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
