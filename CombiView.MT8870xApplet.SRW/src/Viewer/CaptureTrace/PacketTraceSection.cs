/*
 * Describes one captured packet's trace section and turns sample positions into times by dividing
 * by the sample rate and adding the section start time.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureTrace
{
    public class PacketTraceSection : BasePacketInfo
    {
        public PacketTraceSection(int sectionSize, double startTime, int rampUpPosition, PacketInfo packetInfo, double sampleRate, 
            bool measurementsAvailable) : base(startTime, sectionSize / sampleRate)
        {
            MeasurementsAvailable = measurementsAvailable;
            // Ramp-down lies packetInfo.Width samples after ramp-up; e.g. start 0.001, ramp-up
            // 100, width 400 and rate 1e6 give ramp-up 0.0011 and ramp-down 0.0015.
            int rampDownPosition = rampUpPosition + packetInfo.Width;
            RampUpTime = startTime + (rampUpPosition / sampleRate);
            RampDownTime = startTime + (rampDownPosition / sampleRate);
            this.PropertyChanged += PacketTraceSection_PropertyChanged;
        }

        private void PacketTraceSection_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
