/*
 * Checks that the Test Command view model, running over a simulated MT8870A, writes a typed
 * setting to the instrument and shows the reply to a query. Results are checked by polling after
 * Execute returns rather than by awaiting the command.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Simulation;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Xunit;

namespace CombiView.Tests.SrwApplet
{
    /// <summary>
    /// The Test Command dialog's view model over the simulator, as SRWViewer.OpenTestCommandDialog joins them.
    /// </summary>
    public class TestCommandTests
    {
        /// <summary>
        /// Does nothing, so the view model can be driven without a UI.
        /// </summary>
        private sealed class NoWaitCursor : IWaitCursorService
        {
            public void Show()
            {
            }
        }

        /// <summary>
        /// Polls every 20 ms for up to 10 s, then asserts once more, so a timeout fails the test
        /// instead of hanging.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < 10000)
            {
                Thread.Sleep(20);
            }

            Assert.True(condition());
        }

        [Fact]
        public void SendWritesTheTypedCommandAndShowsTheAnswerToAQuery()
        {
            Identity identity = Identity.CreateSimulated("Rendalor,MT8870A,6201234599,1.0.0");
            using (Mt8870xSrw instrument = Mt8870xSrw.Create(new FakeMT8870x(identity), identity))
            {
                var viewModel = new TestCommandViewModel(instrument, null, new NoWaitCursor());

                viewModel.CommandQueryString = "CONF:SRW:FREQ 2412000000";
                viewModel.SendTestCommandCommand.Execute(null);
                WaitFor(() => instrument.Config.SRWireless.Frequency == 2412e6);
                // A command without a question mark leaves ResponseString empty.
                Assert.Equal(string.Empty, viewModel.ResponseString);

                viewModel.CommandQueryString = "CONF:SRW:FREQ?";
                viewModel.SendTestCommandCommand.Execute(null);
                WaitFor(() => !string.IsNullOrEmpty(viewModel.ResponseString));
                // Parsed with the invariant culture so the check does not depend on the machine's
                // decimal separator.
                Assert.Equal(2412e6, double.Parse(viewModel.ResponseString, System.Globalization.CultureInfo.InvariantCulture));
            }
        }
    }
}
