/*
 * A dialog that lets the user edit five small integer packet settings (flow, arqn, seqn, logical
 * channel, logical flow) of a PacketGeneratorUI. The constructor fills each combo box with its
 * allowed values, selects the generator's current values and copies them into private fields.
 * Selection handlers then update only those fields. The generator is written only when the close
 * button is pressed, so closing the window any other way leaves it unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FileTransfer
{
    /// <summary>
    /// Interaction logic for BluetoothAdvanceOptionsWindows.xaml
    /// </summary>
    public partial class BluetoothAdvanceOptionsWindows : Window
    {
        /// <summary>
        /// Generator read in the constructor and written back in close_btn_Click.
        /// </summary>
        private PacketGeneratorUI pktGen = null;
        /// <summary>
        /// The initial 1 is always overwritten by the constructor with the generator's current
        /// Flow.
        /// </summary>
        private int flow = 1;
        private int arqn;
        private int seqn;
        private int logicalChannel;
        private int logicalFlow;
        /// <summary>
        /// True while the constructor sets initial selections, so the SelectionChanged handlers
        /// ignore the events those assignments raise.
        /// </summary>
        bool loading = true;

        public BluetoothAdvanceOptionsWindows(PacketGeneratorUI pktGen)
        {
            InitializeComponent();
            this.pktGen = pktGen;

            // Two passes give every combo the choices 0 and 1; logical channel then also gets 2
            // and 3, allowing 0 to 3.
            for (int iter = 0; iter < 2; iter++)
            {
                this.flow_cmb.Items.Add(iter);
                this.arqn_cmb.Items.Add(iter);
                this.seqn_cmb.Items.Add(iter);
                this.logicalChannel_cmb.Items.Add(iter);
                this.logicalFlow_cmb.Items.Add(iter);
            }
            this.logicalChannel_cmb.Items.Add(2);
            this.logicalChannel_cmb.Items.Add(3);

            // If a generator value is not among the items (for example Flow = 2), no item is
            // selected and SelectedIndex stays -1.
            this.flow_cmb.SelectedValue = this.pktGen.Flow;
            this.arqn_cmb.SelectedValue = this.pktGen.Arqn;
            this.seqn_cmb.SelectedValue = this.pktGen.Seqn;
            this.logicalChannel_cmb.SelectedValue = this.pktGen.LogicalChannel;
            this.logicalFlow_cmb.SelectedValue = this.pktGen.LogicalFlow;

            // Copying straight from the generator keeps its values even when a combo could not
            // select them, so pressing close without changes writes them back unaltered.
            this.flow = this.pktGen.Flow;
            this.arqn = this.pktGen.Arqn;
            this.seqn = this.pktGen.Seqn;
            this.logicalChannel = this.pktGen.LogicalChannel;
            this.logicalFlow = this.pktGen.LogicalFlow;

            this.loading = false;
        }

        private void btAdvenceOptions_win_Closed(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The only place the edited values reach the generator.
        /// </summary>
        private void close_btn_Click(object sender, RoutedEventArgs e)
        {
            this.pktGen.Flow = this.flow;
            this.pktGen.Arqn = this.arqn;
            this.pktGen.Seqn = this.seqn;
            this.pktGen.LogicalChannel = this.logicalChannel;
            this.pktGen.LogicalFlow = this.logicalFlow;

            this.Close();
        }

        private void flow_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.loading)
            {
                // With nothing selected SelectedValue is null, and casting null to int would
                // throw; otherwise the item is a boxed int and the cast unboxes it.
                if (this.flow_cmb.SelectedIndex != -1)
                   this.flow = (int)this.flow_cmb.SelectedValue;
            }
        }

        private void arqn_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.loading)
            {
                if (this.arqn_cmb.SelectedIndex != -1)
                   this.arqn = (int)this.arqn_cmb.SelectedValue;
            }
        }

        private void seqn_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.loading)
            {
                if (this.seqn_cmb.SelectedIndex != -1)
                   this.seqn = (int)this.seqn_cmb.SelectedValue;
            }
        }

        private void logicalChannel_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.loading)
            {
                if (this.logicalChannel_cmb.SelectedIndex != -1)
                   this.logicalChannel = (int)this.logicalChannel_cmb.SelectedValue;
            }
        }

        private void logicalFlow_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (!this.loading)
            {
                if (this.logicalFlow_cmb.SelectedIndex != -1)
                   this.logicalFlow = (int)this.logicalFlow_cmb.SelectedValue;
            }
        }
    }
}
