using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CombiView.Tests.Cellular;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.App.IEEE802_15_4;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.LRWPAN.Common.UI;
using Xunit;

namespace CombiView.Tests.Applets
{
    public class EachPacketResultsTests
    {
        [Fact]
        public void EachPacketResultsGetOneNumberedRowAPacket()
        {
            RecordingSession session = RecordingSession.Install();
            VisaMain.IsDebugConnect = false;
            session.Replies["FETC:LRWP:MOD2?"] = "1.5,2.5,3.5,4.5";
            // The window's constructor takes the LR-WPAN panel, a WPF type that Mono cannot load,
            // so the window is built as that constructor builds it, without the panel.
            var form = (frmMeasData)FormatterServices.GetUninitializedObject(typeof(frmMeasData));
            typeof(Form).GetConstructor(Type.EmptyTypes).Invoke(form, null);
            typeof(frmMeasData).GetMethod("InitializeComponent", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
            using (form)
            {
                // As the panel draws the transmit power of a capture of four packets.
                frmMeasData.FormMeasurementDataInstance = form;
                frmMeasData.DispMeasData(1, VisaIEEE802_15_4.GetDataOfModAnaResTxPowAll());

                var rows = ((DataGridView)form.Controls.Find("dgvMeasData", true).Single()).Rows.Cast<DataGridViewRow>();
                Assert.Equal(new object[] { 1, 2, 3, 4 }, rows.Select(row => row.Cells[0].Value));
                Assert.Equal(new object[] { "1.5", "2.5", "3.5", "4.5" }, rows.Select(row => row.Cells[1].Value));
            }
        }
    }
}
