/*
 * Tests PathLossConfiguration against a recording session whose reply function describes one
 * instrument state. The tests read that state, apply edits and compare the exact commands sent,
 * and also check nearest-point correction lookup and the equality rule of table rows.
 */
using System.Collections.Generic;
using System.Linq;
using CombiView.Tests.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using Xunit;

namespace CombiView.Tests.Functions
{
    /// <summary>
    /// The path loss tables of 019 read from and written to a recording session.
    /// </summary>
    public class PathLossTests
    {
        /// <summary>
        /// The replies model path loss switched on with setting 2 selected. Table 2 has two rows,
        /// at 2400 and 2500 MHz; unlisted queries answer 0, so table 1 reads as empty.
        /// </summary>
        private static RecordingSession InstrumentWithTable2()
        {
            RecordingSession session = new RecordingSession();
            session.Reply = command =>
            {
                switch (command)
                {
                    case "*OPC?": return "1";
                    case "*IDN?": return "Rendalor,MU887000A,1,1.0";
                    case "ROUT:EXTL:TABL:SWIT?": return "ON";
                    case "CALC:EXTL:TABL:SETT?": return "2";
                    case "CALC:EXTL:TABL:COUN? 2": return "2";
                    case "CALC:EXTL:TABL:VAL:ALL? 1": return "2400000000,1,2,3,4,5,6,7,8";
                    case "CALC:EXTL:TABL:VAL:ALL? 2": return "2500000000,1,2,3,4,5,6,7,8";
                    default: return "0";
                }
            };
            return session;
        }

        [Fact]
        public void ReadSettingsLoadsTheTablesAndTheCorrectionIsTheNearestPoint()
        {
            PathLossConfiguration configuration = new PathLossConfiguration(Mt8870x.Create(InstrumentWithTable2()), false);

            configuration.ReadSettings();

            Assert.True(configuration.PathLossEnabled);
            // Indexes are zero-based, so the instrument's setting 2 is index 1.
            Assert.Equal(1, configuration.SelectedTableIndex);
            Assert.Equal(0, configuration[0].Count);
            Assert.Equal(new double[] { 2400, 2500 }, configuration[1].Select(item => item.Frequency));
            // The nearest row wins: 2449 is 49 from 2400 and 51 from 2500, and beyond the last row
            // the last row is used.
            Assert.Equal(2400, configuration[1].GetCorrectionPoint(2449).Frequency);
            Assert.Equal(2500, configuration[1].GetCorrectionPoint(2451).Frequency);
            Assert.Equal(2500, configuration[1].GetCorrectionPoint(6000).Frequency);
        }

        [Fact]
        public void ApplySettingsWritesOnlyWhatChangedAndAnEditedTableInFull()
        {
            RecordingSession session = InstrumentWithTable2();
            PathLossConfiguration configuration = new PathLossConfiguration(Mt8870x.Create(session), false);
            configuration.ReadSettings();
            // The log is cleared so that only the commands from ApplySettings are compared.
            session.Sent.Clear();

            configuration.SelectedTableIndex = 2;
            configuration[2].Add(new PathLossTableItem(5000, 1.5, 2.5, 1.5, 2.5, 1.5, 2.5, 1.5, 2.5));
            configuration.ApplySettings(false);

            // Star commands such as *OPC? are left out of the comparison.
            string[] commands = session.Sent.Where(command => !command.StartsWith("*")).ToArray();
            // Index 2 goes out as SETT 3, and the edited table is deleted and rewritten whole, in
            // Hz, with each pair swapped out before in (1.5,2.5 becomes 2.5,1.5). The order of the
            // list is part of the check.
            Assert.Equal(new[]
            {
                "CALC:EXTL:TABL:SETT 3",
                "CALC:EXTL:TABL:SETT?",
                "CALC:EXTL:TABL:SETT 3",
                "CALC:EXTL:TABL:DEL",
                "CALC:EXTL:TABL:VAL:ALL 5000000000,2.5,1.5,2.5,1.5,2.5,1.5,2.5,1.5",
                "CALC:EXTL:TABL:SETT 2",
            }, commands);
        }

        [Fact]
        public void AnEnhancedConfigurationReadsASelectedTableAbove16()
        {
            RecordingSession session = InstrumentWithTable2();
            var reply = session.Reply;
            // Only SETT? is overridden, and its answer 20 must read back as index 19.
            session.Reply = command => command == "CALC:EXTL:TABL:SETT?" ? "20" : reply(command);
            PathLossConfiguration configuration = new PathLossConfiguration(Mt8870x.Create(session), false);

            configuration.ReadSettings();

            Assert.Equal(19, configuration.SelectedTableIndex);
        }

        [Fact]
        public void RowsOfOneFrequencyWithOtherLossesAreOneRowInAHashSet()
        {
            // Equality goes by frequency alone, so a row at 2400 with different losses is found in
            // the set.
            var rows = new HashSet<PathLossTableItem> { new PathLossTableItem(2400, 1, 2, 3, 4, 5, 6, 7, 8) };

            Assert.Contains(new PathLossTableItem(2400, 9, 9, 9, 9, 9, 9, 9, 1), rows);
        }
    }
}
