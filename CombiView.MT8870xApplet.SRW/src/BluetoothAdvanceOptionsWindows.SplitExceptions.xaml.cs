 using System.Windows;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Change the setting of the packet generator for the Advance options
    /// </summary>
    public partial class BluetoothAdvanceOptionsWindows : Window
    {
        #region Local Fields
        /// <summary>
        /// Populated by the packet generator window
        /// </summary>
        private PacketGeneratorWindow pktGen;

        /// <summary>
        /// Local fields for the advance options
        /// </summary>
        
        private int arqn;
        private int seqn;
        private int logicalChannel;
        private int logicalFlow;
        /// <summary>
        /// Overwritten in the constructor from pktGen.Flow.
        /// </summary>
        private int flow = 1;
        /// <summary>
        /// Used if the combobox is changing, to not save the pktGen in the
        /// constructor and set a trigger.
        /// </summary>
        private bool loading = true;


        #endregion

        #region Constructors

        /// <summary>
        /// Default contructor
        /// </summary>
        /// <param name="pktGen">Packet generator window</param>
        public BluetoothAdvanceOptionsWindows(PacketGeneratorWindow pktGen)
        {
            this.InitializeComponent();
            
            this.pktGen = pktGen;
            // Every header combo offers only 0 and 1. The items are boxed ints, which the
            // selection handlers unbox.
            for (int index = 0; index < 2; index++)
            {
                flow_cmb.Items.Add(index);
                arqn_cmb.Items.Add(index);
                seqn_cmb.Items.Add(index);
                logicalChannel_cmb.Items.Add(index);
                logicalFlow_cmb.Items.Add(index);
            }
            // Only logical channel also accepts 2 and 3, giving it the range 0 to 3.
            logicalChannel_cmb.Items.Add(2);
            logicalChannel_cmb.Items.Add(3);

            // Setting SelectedValue raises SelectionChanged while loading is still true, so the
            // handlers ignore it. A value not among the items leaves that combo with no selection.
            this.flow_cmb.SelectedValue = this.pktGen.Flow;
            this.arqn_cmb.SelectedValue = this.pktGen.Arqn;
            this.seqn_cmb.SelectedValue = this.pktGen.Seqn;
            this.logicalChannel_cmb.SelectedValue = this.pktGen.LogicalChannel;
            this.logicalFlow_cmb.SelectedValue = this.pktGen.LogicalFlow;
            // The fields are copied straight from pktGen, so they hold its values even when a
            // combo shows no selection.
            this.flow = this.pktGen.Flow;
            this.arqn = this.pktGen.Arqn;
            this.seqn = this.pktGen.Seqn;
            this.logicalChannel = this.pktGen.LogicalChannel;
            this.logicalFlow = this.pktGen.LogicalFlow;
            // From here on, the handlers record the user's choices into the fields.
            this.loading = false;
        }
        #endregion

        #region Events
        /// <summary>
        /// Closing the window, nothing to do here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAdvenceOptions_win_Closed(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Save the selected options to the packet generator and close the window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void close_btn_Click(object sender, RoutedEventArgs e)
        {
            // Settings reach the packet generator only through OK. Closing the window any other
            // way discards them.
            pktGen.Flow = flow;
            pktGen.Arqn = arqn;
            pktGen.Seqn = seqn;
            pktGen.LogicalChannel = logicalChannel;
            pktGen.LogicalFlow = logicalFlow;
            this.Close();
        }
        #endregion

        #region Flow Combobox Events
        private void flow_cmb_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Index -1 means no selection. SelectedValue is then null and the int cast would
            // throw.
            if (!loading && flow_cmb.SelectedIndex != -1)
            {
                flow = (int)flow_cmb.SelectedValue;
            }
        }
        #endregion

        #region Arqn Combobox Events
        private void arqn_cmb_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!loading && arqn_cmb.SelectedIndex != -1)
            {
                arqn = (int)arqn_cmb.SelectedValue;
            }
        }
        #endregion

        #region Seqn Combobox Events
        /// <summary>
        /// Only change the packet generator when not loading and a new value is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void seqn_cmb_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!loading && seqn_cmb.SelectedIndex != -1)
            {
                seqn = (int)seqn_cmb.SelectedValue;
            }
        }
        #endregion

        #region Logical Channel Combobox Events
        private void logicalChannel_cmb_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if(!loading && logicalChannel_cmb.SelectedIndex != -1)
            {
                logicalChannel = (int)logicalChannel_cmb.SelectedValue;
            }
        }
        #endregion

        #region Logical Flow Combobox Events
        private void logicalFlow_cmb_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (!loading && logicalFlow_cmb.SelectedIndex != -1)
            {
                logicalFlow = (int)logicalFlow_cmb.SelectedValue;
            }
        }
        #endregion
    }
}
