using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Rendalor.SELNOVAN.SRWireless.Common;
using Xunit;

namespace CombiView.Tests.Srw
{
    /// <summary>
    /// The 023 parser families on replies written here: CSV doubles, CSV strings (auto id), binary blocks.
    /// </summary>
    public class ParserTests
    {
        private static T Parse<T>(string reply)
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            Assert.True(converter.IsValid(reply));
            return (T)converter.ConvertFromInvariantString(reply);
        }

        private static bool IsValid<T>(object reply)
        {
            return TypeDescriptor.GetConverter(typeof(T)).IsValid(reply);
        }

        [Fact]
        public void CsvDoubles_InvalidMarkersBecomeNaN()
        {
            CWPowerResult result = Parse<CWPowerResult>("2,0,9.91E+37,NAN,1,0");

            Assert.Equal(2, result.SegmentIndex);
            Assert.True(double.IsNaN(result.AveragePower));
            Assert.True(double.IsNaN(result.PeakPower));
            Assert.True(result.AveragePowerUpperLimitPassed);
            Assert.False(result.AveragePowerLowerLimitPassed);
        }

        [Fact]
        public void WrongFieldCountsAreRejected()
        {
            Assert.False(IsValid<CWPowerResult>("2,0,-10,-8,1"));
            // CW frequency: a reply too short to hold its extension code is invalid, not an exception
            Assert.False(IsValid<CWFrequencyResult>("1,0"));
            // BLE carrier drift packet: 9 parts, 16 when extension bit 0 is set
            Assert.True(IsValid<BleCarrierDriftPacketResult>("1,1,0,5,6,7,1,1,1"));
            Assert.False(IsValid<BleCarrierDriftPacketResult>("1,1,1,5,6,7,1,1,1"));
            Assert.True(IsValid<BleCarrierDriftPacketResult>("1,1,1,5,6,7,1,1,1,1,2,3,4,5,1,1"));
            // CCDF ASCII: every gate is checked, so a second gate short of its points is rejected
            Assert.True(IsValid<WlanCcdfProfileAscii>("1,0,2,1,2,0.5,0.4,2,2,0.3,0.2"));
            Assert.False(IsValid<WlanCcdfProfileAscii>("1,0,2,1,2,0.5,0.4,2,3,0.3,0.2"));
            // Spectral profile ASCII: per gate number, bandwidth, point count, points; the same rule
            Assert.True(IsValid<WlanSpectralProfileAscii>("1,0,2,1,2E7,2,-50,-51,2,2E7,2,-52,-53"));
            Assert.False(IsValid<WlanSpectralProfileAscii>("1,0,2,1,2E7,2,-50,-51,2,2E7,3,-52,-53"));
        }

        [Fact]
        public void TransmitSpectrum_ReadsEachGate()
        {
            WlanTransmitSpectrumResult result = Parse<WlanTransmitSpectrumResult>(
                "1,3,0,2, 1,-30,-12.5,16.5,1,1,1,1, 2,-31,NAN,16.6,0,1,1,1");

            Assert.Equal(3, result.PacketIndex);
            Assert.Equal(2, result.GateResults.Count);
            Assert.Equal(2, result.GateResults[1].GateNumber);
            Assert.Equal(-12.5, result.GateResults[0].PowerSpectralDensity);
            Assert.True(double.IsNaN(result.GateResults[1].PowerSpectralDensity));
            Assert.False(result.GateResults[1].SpectralMaskLimitPass);
        }

        [Fact]
        public void DsssEvm_ExtensionBitsSelectOptionalFields()
        {
            // Packet reply with extension code 1 (carrier suppression): 18 base parts + code + 2
            WlanDsssEvmResult result = Parse<WlanDsssEvmResult>(
                "1,2,1,-30,3.1,-35,1.7,-32,2.5,1.5,1000,0.5,0.1,-40,-25,2,4000,1,1,1,1");

            Assert.Equal(-25, result.CarrierSuppressionFromIq);
            Assert.True(result.CarrierSuppressionFromIqPassed);
            Assert.True(double.IsNaN(result.AmplitudeImbalance));
        }

        [Fact]
        public void AutoIdOfdm_ReadsCommonAndUserFieldsOfAnMuPacket()
        {
            string reply = "1,1,1,0,WLAX,"
                + "68.8,MU,7,HE80,80,0.8,HE-MU,5/6,LDPC,64QAM,1000,OK,20,"
                + "996,1,1,1,OK,0,0,"
                + "2,a,b,c,d,2,208,0,115,1,"
                + "1,5,3,Invalid,16QAM,LDPC,1/2,1,1,2";

            var info = (AutoIdInformationOfdm)Parse<AutoIdInformation>(reply);

            Assert.Equal(WirelessStandard.WLan_AX, info.AutoIdStandard);
            Assert.Equal("MU", info.PpduFormat);
            Assert.Equal("996", info.NumberTones);
            Assert.Equal("115", info.RUAllocationCF[1]);
            Assert.Equal("1", info.NumberOfUserFields);
            Assert.Equal("3", info.McsIndexUF[0]);
            Assert.Equal("2", info.NoOfSpaceTimeStreamsUF[0]);
            Assert.Equal(74, info.McsIndexUF.Length);
            Assert.Equal(string.Empty, info.McsIndexUF[1]);
            Assert.False(IsValid<AutoIdInformation>(reply + ",1"));
        }

        [Fact]
        public void BinaryBlock_ReadsLittleEndianGateProfiles()
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            foreach (int value in new[] { 4, 2, 2 })
            {
                writer.Write(value);
            }
            writer.Write(1);
            writer.Write(2);
            writer.Write(0.5f);
            writer.Write(0.25f);
            writer.Write(3);
            writer.Write(1);
            writer.Write(-1.5f);

            var profile = (WlanCcdfProfileBinary)TypeDescriptor.GetConverter(typeof(WlanCcdfProfileBinary)).ConvertFrom(stream.ToArray());

            Assert.Equal(4, profile.SegmentIndex);
            Assert.Equal(new[] { 0.5f, 0.25f }, profile.Gate1Profile);
            Assert.Null(profile.Gate2Profile);
            Assert.Equal(new[] { -1.5f }, profile.Gate3Profile);
        }

        [Fact]
        public void CaptureInfo_EverySegmentIsCheckedToItsLastField()
        {
            // Two segments of one packet each; cut by one field, the second segment is short.
            string reply = "0,2,1,0,0,100,1,1,0,0,50,2,0,100,100,1,1,0,100,50";
            Assert.Equal(100, Parse<CaptureInfo>(reply).SegmentInfo[1].PacketInfo[0].Offset);
            Assert.False(IsValid<CaptureInfo>(reply.Substring(0, reply.LastIndexOf(','))));
            // Extended: extension code after the status, sampling rate after each packet count.
            reply = "0,1,2,1,0,0,100,1,160,1,0,0,50,2,0,100,100,1,160,1,0,100,50";
            Assert.Equal(160, Parse<CaptureInfoExtended>(reply).SegmentInfo[1].SamplingRateMHz);
            Assert.False(IsValid<CaptureInfoExtended>(reply.Substring(0, reply.LastIndexOf(','))));
        }

        [Fact]
        public void OfdmEvm_EveryExtensionBitSetsTheReplyLength()
        {
            // Packet 2 of segment 1: sub-carriers, symbols, ten values, then per extension code
            const string values = ",52,10,-40,0.1,0.2,100,-30,3.1,-35,1.7,-32,2.5";
            // Code 3: IQ impairments (bit 0); after the results and flatness, the unused tone result (bit 1)
            WlanOfdmEvmResult result = Parse<WlanOfdmEvmResult>("1,2,3" + values + ",0.5,1.2,0.3,1,1,1,1,1,0");
            Assert.Equal(1.2, result.PhaseImbalance);
            Assert.False(result.UnusedToneErrorPassed);
            // Code 4: the all-RU result, the RU count and one result per RU
            Assert.Equal(2, Parse<WlanOfdmEvmResult>("1,2,4" + values + ",1,1,1,1,1,1,2,1,0").NumberOfRU);
            Assert.False(IsValid<WlanOfdmEvmResult>("1,2,3" + values + ",1,1,1,1,1,0"));
        }

        [Fact]
        public void ArbSyncPattern_ReadsThePairMode()
        {
            Assert.Equal(ArbWaveformSyncMode.PairIntSlave, Parse<ArbWaveformSyncPatternInfo>("PAIRINTSLAVE,\"wave\",1,100").SyncMode);
        }
    }
}
