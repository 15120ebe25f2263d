using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// The spectral profile graphical viewer.
    /// </summary>
    public class WlanSpectralProfileGraphicalCombinedMeas : BaseSegmentMeasurementWithScalableGraph
    {
        /// <summary>
        /// The maximum number of gates available in the segment.
        /// </summary>
        private const int MaxGates = 8;

        /// <summary>
        /// hertz to megahertz scaling.
        /// </summary>
        private const double MHzScaleFactor = 1E-6;

        /// <summary>
        /// The actual gap displayed on screen between two separated spectral profiles. This gap is in MHz.
        /// </summary>
        private const double XGap = 20;

        /// <summary>
        /// The initial horizontal width.
        /// </summary>
        private const double InitialXWidth = 160;

        /// <summary>
        /// The initial maximum value on the x-axis.
        /// </summary>
        private const double InitialxMax = 80;

        /// <summary>
        /// The initial minimum value on the x-axis.
        /// </summary>
        private const double InitialxMin = -80;

        /// <summary>
        /// The initial value for the scale per division.
        /// </summary>
        private static readonly double InitialyScalePerDivision = 10;

        /// <summary>
        /// The initial value for the reference value near the top of the y-axis.
        /// </summary>
        private static readonly double InitialyReferenceValue = 10;

        /// <summary>
        /// The initial value for the maximum value on the y-axis.
        /// </summary>
        private static readonly double InitialyMax = InitialyReferenceValue;

        /// <summary>
        /// The initial value of the minimum value on the y-axis.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1));

        /// <summary>
        /// The minimum scale per division (on-screen) for the graph.
        /// </summary>
        private const double MinimumScalePerDivision = 0.1;

        /// <summary>
        /// The maxmimum scale per division (on-screen) for the graph.
        /// </summary>
        private const double MaximumScalePerDivision = 50;

        /// <summary>
        /// The minimum allowed value for the reference value near the top of the y-axis.
        /// </summary>
        private const double MinimumReferenceValue = -200;

        /// <summary>
        /// The maximum allowed value for the reference value near the top of the y-axis.
        /// </summary>
        private const double MaximumReferenceValue = 100;

        /// <summary>
        /// The initial position of the reference line.
        /// </summary>
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        /// <summary>
        /// The segment measurement for the spectrum measurement.
        /// </summary>
        private readonly WlanSpectrumGraphicalCombinedMeasurement spectrumGraphicalCombinedMeasurement;

        /// <summary>
        /// Configuration settings for the measurement gates.
        /// </summary>
        private readonly MeasurementGateConfiguration gateConfiguration;

        /// <summary>
        /// The current width on the x-axis of the displayed (one or two) profile(s).
        /// </summary>
        private double xWidth;

        /// <summary>
        /// Whether or not the displayed spectral profile is combined over the entire x-axis or separated into two 
        /// separate spectral profiles around the center frequency.
        /// </summary>
        private bool profileIsCombined = true;

        /// <summary>
        /// The reference gate used for displaying the profile information (and to determine the separation between 
        /// two non-combined profiles).
        /// </summary>
        private WlanSpectralProfileCombinedGate referenceGate;

        /// <summary>
        /// The Dispatcher associated with the view.
        /// </summary>
        private readonly Dispatcher dispatcher;

        /// <summary>
        /// A collection of data traces for displaying the results.
        /// </summary>
        private List<MultiSectionDataTrace> dataTraces;

        /// <summary>
        /// The information for marker one in the measurement view.
        /// </summary>
        private MarkerInfo marker1Info;

        /// <summary>
        /// The information for marker two in the measurement view.
        /// </summary>
        private MarkerInfo marker2Info;

        /// <summary>
        /// The power of the last profile to blow through the graph's Y-max limit, and the number of that 
        /// profile to be used with the mask.
        /// </summary>
        private double maskPeakPower;
        private int maskGateNumber;

        /// <summary>
        /// Spectral mask.
        /// </summary>
        private LimitMask[] spectralMask;

        /// <summary>
        /// Whether or not a data trace has been updated already in the current graph.
        /// </summary>
        private bool firstTraceUpdate;

        /// <summary>
        /// The current values of the start/stop X in the current graph scene.
        /// </summary>
        private double currentStartX;
        private double currentStopX;

        /// <summary>
        /// The start/stop X for the lower profile when the profiles are separated.
        /// </summary>
        private double lowerProfileStartX;
        private double lowerProfileStopX;

        /// <summary>
        /// The start/stop X for the upper profile when the profiles are separated.
        /// </summary>
        private double upperProfileStartX;
        private double upperProfileStopX;

        /// <summary>
        /// A value indicating whether the instance is disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the WlanSpectralProfileGraphicalCombinedMeas class.
        /// </summary>
        /// <param name="spectrumGraphicalCombinedMeasurement">The segment measurement.</param>
        /// <param name="gateConfiguration">Configuration settings for the measurement gates.</param>
        public WlanSpectralProfileGraphicalCombinedMeas(WlanSpectrumGraphicalCombinedMeasurement spectrumGraphicalCombinedMeasurement, MeasurementGateConfiguration gateConfiguration)
            : base("Combined Spectral Profile",
                spectrumGraphicalCombinedMeasurement,
                new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
                "Power (dBm)",
                true,
                InitialyScalePerDivision,
                "dB",
                MinimumScalePerDivision,
                MaximumScalePerDivision,
                InitialyReferenceValue,
                "dBm",
                MinimumReferenceValue,
                MaximumReferenceValue,
                InitialReferenceLinePosition,
                true,
                "Frequency (MHz)",
                InitialxMin,
                InitialxMax,
                1)
        {
            // The base constructor is given the same -80 to 80 MHz span, so the two sides agree
            // before any result arrives and xWidth matches their 160 MHz difference.
            this.XMin = InitialxMin;
            this.XMax = InitialxMax;
            this.xWidth = InitialXWidth;
            this.currentStartX = InitialxMin;
            this.currentStopX = InitialxMax;

            this.spectrumGraphicalCombinedMeasurement = spectrumGraphicalCombinedMeasurement;
            this.gateConfiguration = gateConfiguration;
            // Traces must exist before the markers are created, because SetDefaultMarkerPositions
            // reads dataTraces.Count.
            this.ConfigureDataTraceCollection();
            this.CreateAxes();
            // Markers are placed while profileIsCombined is still true, so they land at one third
            // and two thirds of -80 to 80, about -26.7 and 26.7 MHz.
            this.CreateMarkers();
            this.CreateSpectralMask();
            this.firstTraceUpdate = true;

            // The handlers are attached only after every field they touch is set, so an early
            // event finds the traces, markers and masks in place.
            this.spectrumGraphicalCombinedMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;
            this.gateConfiguration.PropertyChanged += this.GateConfigurationPropertyChanged;
            this.PropertyChanged += this.ViewerPropertyChanged;

            // Captured on the constructing thread; results raised on other threads are later
            // marshalled back through it.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            this.HasGates = false;
            this.HasLimits = false;
        }

        /// <summary>
        /// Dispose.
        /// </summary>
        /// <param name="disposing">Whether or not to dispose the object.</param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes a second Dispose a no-op, so the handlers are detached once and
            // base.Dispose runs once.
            if (!this.disposed)
            {
                this.spectrumGraphicalCombinedMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
                this.gateConfiguration.PropertyChanged -= this.GateConfigurationPropertyChanged;
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Create tick marks for the x-axis. This graph can show a single combined spectral profile, or two separated
        /// profiles (see the description for profileIsCombined). As a result, the tick marks have to be created 
        /// differently depending on which of the two options is true.
        /// </summary>
        /// <returns>A TickMark instance configured for the x-axis.</returns>
        protected override TickMark CreateXAxisTickMarks()
        {
            TickMark tickMarks;
            // The x-axis holds plain MHz offsets only while combined; when separated it holds a
            // layout coordinate, so a lookup table turns tick positions into shown frequencies.
            if (this.profileIsCombined)
            {
                // In the case where a single combined profile is being displayed, a simple one-two-five tick mark works well.
                // When zoomed in, it's useful to also set the maximum number of one-two-five tick marks, as an extra level of
                // safety from having too many tick mark lines (in case the source signal has narrow peaks in the data).
                tickMarks = new OneTwoFiveTickMark(string.Format("F{0}", this.XScaleAccuracy), !this.IsZoomed);
                tickMarks.Placement = Placement.Below;
                if (tickMarks as OneTwoFiveTickMark != null)
                {
                    (tickMarks as OneTwoFiveTickMark).MaxNumberOfTicks = MaximumOneTwoFiveTickMarks;
                }
            }
            else
            {
                // The map is rebuilt each time tick marks are created, so it follows the current
                // zoom and profile bandwidths.
                Dictionary<double, double> tickMarkMap = this.GenerateSeparateProfilesTickMarkMapping();
                tickMarks = new MappedTickMark(string.Format("F{0}", this.XScaleAccuracy), tickMarkMap);
            }

            return tickMarks;
        }

        /// <summary>
        /// Check whether the markers are positioned between the x-axis minimum and maximum values. If not
        /// reset the position.
        /// </summary>
        private void CheckCombinedProfileMarkers()
        {
            if (this.marker1Info.Position < this.XMin || this.marker1Info.Position > this.XMax)
            {
                this.SetCombinedProfileDefaultMarker1Position();
            }

            if (this.marker2Info.Position < this.XMin || this.marker2Info.Position > this.XMax)
            {
                this.SetCombinedProfileDefaultMarker2Position();
            }
        }

        /// <summary>
        /// Check whether the markers are positioned within data displayed on the axis. If not
        /// reset the position.
        /// </summary>
        private void CheckSeparateProfileMarkers()
        {
            // Unzoomed, the axis spans the whole layout, so a plain range check is enough; zoomed,
            // the gap between the profiles needs its own handling.
            if (!this.IsZoomed)
            {
                if (this.marker1Info.Position < this.XMin || this.marker1Info.Position > this.XMax)
                {
                    this.SetSeparateProfileDefaultMarker1Position();
                }

                if (this.marker2Info.Position < this.XMin || this.marker2Info.Position > this.XMax)
                {
                    this.SetSeparateProfileDefaultMarker2Position();
                }
            }
            else
            {
                // If the x-axis currently has a range which does not clip the graph (e.g. between -20MHz - 20MHz),
                // no markers need to be checked/updated (everything on the axis remains within an existing data trace).
                if (this.XMin > this.lowerProfileStopX && this.XMax < this.upperProfileStartX)
                {
                    return;
                }

                this.CheckZoomedSeparateMarkerPosition(this.marker1Info);
                this.CheckZoomedSeparateMarkerPosition(this.marker2Info);
            }
        }

        /// <summary>
        /// Check whether a marker position should be adjusted when the x-axis is zoomed and the graph
        /// represents two separate profiles. The marker value is displayed in this graph using the actual
        /// profile frequencies, but the position of the marker is mapped onto a single XOR unified data values.
        /// This means that the actual marker position should occur only when there is spectral data at the point
        /// where the marker is placed (otherwise it would be a portion of the gap, showing marker information
        /// equal to some frequency between the two profiles, not in any actual data set).
        /// </summary>
        /// <param name="marker">The marker to check.</param>
        private void CheckZoomedSeparateMarkerPosition(MarkerInfo marker)
        {
            // If the marker lies off-screen on the left, set it to X-min if X-min lies within either the lower profile or the upper profile.
            // If X-min lies within the gap between the profiles, set it to the start of the upper profile (as the lower profile is cut
            // off already, the real effect of moving the marker would be a movement onto the upper profile).
            if (marker.Position < this.XMin)
            {
                // The marker is pulled onto data, not into the gap: with the lower profile ending
                // at 40 and the upper starting at 60, an XMin of 50 moves the marker to 60.
                if (this.XMin <= this.lowerProfileStopX)
                {
                    marker.Position = this.XMin;
                }
                else if (this.XMin < this.upperProfileStartX)
                {
                    marker.Position = this.upperProfileStartX;
                }
                else
                {
                    marker.Position = this.XMin;
                }
            }

            // If the marker lies off-screen on the right, set it to X-max if X-max lies within the upper profile or within the lower
            // profile.  If X-max lies within the gap between the profiles, set it to the end of the lower profile (as the upper profile is
            // cut off already, the real effect of moving the marker would be a movement onto the lower profile).
            else if (marker.Position > this.XMax)
            {
                // This mirrors the left-edge case: an XMax inside the gap moves the marker to the
                // end of the lower profile rather than into the gap.
                if (this.XMax >= this.upperProfileStartX)
                {
                    marker.Position = this.XMax;
                }
                else if (this.XMax > this.lowerProfileStopX)
                {
                    marker.Position = this.lowerProfileStopX;
                }
                else
                {
                    marker.Position = this.XMax;
                }
            }
        }

        /// <summary>
        /// Create a data trace with the specified title and marker display units. The data traces in this view use basic 
        /// x-y values, but have multiple sections (generally equivalent to the number of profiles, one or two).
        /// </summary>
        /// <param name="gateNumber">The gate number of the trace.</param>
        /// <returns>An initialized data trace.</returns>
        private MultiSectionDataTrace CreateDataTrace(int gateNumber)
        {
            // Only the frequency readout goes through MapMarkerValue; the power readout is shown
            // as stored and not mapped.
            return new MultiSectionDataTrace(
                string.Format("Gate{0}", gateNumber),
                "Frequency",
                "MHz",
                ReadoutDisplayAction.UseMappingFunction,
                this.MapMarkerValue,
                "Power",
                "dBm",
                ReadoutDisplayAction.Nothing,
                null);
        }

        /// <summary>
        /// Maps a value in the MHz frequency domain to a point on the x-axis. If the profile information
        /// is currently combined, this method does nothing (just returns the value passed in). If the
        /// profile is separated into two distinct profiles, the offset applied depends on which profile
        /// value indices occur first.
        /// </summary>
        /// <param name="value">The value to be mapped.</param>
        /// <returns>The value after being mapped.</returns>
        private double MapMarkerValue(double value)
        {
            // Non-combined profiles always have frequency offsets (can never be 0, which is the combined profile)
            if (this.profileIsCombined)
            {
                return value;
            }

            // The first bandwidth used is that of the profile with the lower carrier, which is the
            // one laid out from 0.
            bool profile0BeforeProfile1 = this.referenceGate.Profile[0].CarrierFrequencyOrOffset < this.referenceGate.Profile[1].CarrierFrequencyOrOffset;
            double profileFrequencyOffsetSpan = profile0BeforeProfile1 ? this.referenceGate.Profile[0].Bandwidth : this.referenceGate.Profile[1].Bandwidth;
            // Bandwidth is held in Hz, while the axis is in MHz.
            profileFrequencyOffsetSpan *= MHzScaleFactor;

            // Data trace points are distributed over the x-axis, such that the first profile is spread from
            // 0 to B0 [MHz] (corresponding to -B0/2 to +B0/2 [MHz] in the real [separate] profile).
            if (value <= profileFrequencyOffsetSpan)
            {
                // Example: a 40 MHz lower profile spans layout 0 to 40; a value of 10 reads as -10
                // MHz, and 40 reads as +20 MHz.
                return value - profileFrequencyOffsetSpan / 2;
            }

            // The second profile occurs immediately after the first, with an additional offset equal to the
            // Gap parameter in the drawing.  It maps from B0 + XGap to B0 + XGap + B1 [MHz] (corresponding
            // to -B1/2 to +B1/2 [MHz] in the real [separate] profile].
            double profile1FrequencyOffsetSpan = profile0BeforeProfile1 ? this.referenceGate.Profile[1].Bandwidth : this.referenceGate.Profile[0].Bandwidth;
            profile1FrequencyOffsetSpan *= MHzScaleFactor;

            // Example: with a 40 MHz lower profile, the 20 MHz gap and an 80 MHz upper profile,
            // layout 100 becomes 100 - 60 - 40 = 0 MHz, the upper centre. A value in the gap comes
            // out below -B1/2.
            value -= XGap + profileFrequencyOffsetSpan;
            return value - (profile1FrequencyOffsetSpan / 2);
        }

        /// <summary>
        /// Generate a dictionary of values which will specify how to map the x-axis tick marks to actual data traces 
        /// and which values to display at applicable points for this graph (which shows two separate profiles rather 
        /// than a unified profile). This is achieved by creating two sets of one-two-five tick marks for the two 
        /// separate profiles, and applying an offset to the values of the second set, and relabeling them so that
        /// they are relative to the lower profile's frequency offset (it makes more sense to see the tick mark
        /// values start at -B0/2 MHz, -B0/2 + 25 MHz... than at B0 + Gap+ B1/2 MHz).  This method also distinguishes
        /// what occurs in the graph when zooming in/out.
        /// </summary>
        /// <returns>The tick mark mapping dictionary.</returns>
        private Dictionary<double, double> GenerateSeparateProfilesTickMarkMapping()
        {
            bool profile0IsLower = this.Profile0IsLower();
            WlanSpectralProfileCombinedGateProfile lowerProfile = profile0IsLower ? this.referenceGate.Profile[0] : this.referenceGate.Profile[1];
            WlanSpectralProfileCombinedGateProfile upperProfile = profile0IsLower ? this.referenceGate.Profile[1] : this.referenceGate.Profile[0];

            // Generate unzoomed tick mark mappings
            if (!this.IsZoomed)
            {
                return this.GenerateUnzoomedSeparateProfilesTickMarkMapping(lowerProfile, upperProfile);
            }

            // Generate zoomed tick mark mappings, for whatever portion of the graph is missing either the lower
            // profile or the upper profile(or both).
            return this.GenerateZoomedSeparateProfilesTickMarkMapping(lowerProfile, upperProfile);
        }

        /// <summary>
        /// Generate tick marks for two profiles separated on the x-axis. In the unzoomed scene, the graph shows the full width of both
        /// the lower profile and the upper profile, separated by the discussed gap in the middle.
        /// </summary>
        /// <param name="lowerProfile">The lower-frequency profile.</param>
        /// <param name="upperProfile">The upper-frequency profile.</param>
        /// <returns>The resulting tick mark to data value mapping.</returns>
        private Dictionary<double, double> GenerateUnzoomedSeparateProfilesTickMarkMapping(WlanSpectralProfileCombinedGateProfile lowerProfile, WlanSpectralProfileCombinedGateProfile upperProfile)
        {
            // Calculate the full x width for each of the profiles and get a nice set of tick marks for them (from
            // one-two-five tick marks)
            double xWidth = lowerProfile.Bandwidth * MHzScaleFactor / 2; // In MHz
            double minX = -xWidth;
            // Ticks are made in the profile's own centred range, -B/2 to +B/2, and then shifted
            // into layout positions.
            List<double> lowerTickMarks = this.GetOneTwoFiveTickMarksForRange(minX, xWidth);

            xWidth = upperProfile.Bandwidth * MHzScaleFactor / 2; // In MHz
            minX = -xWidth;
            List<double> upperTickMarks = this.GetOneTwoFiveTickMarksForRange(minX, xWidth);

            // Create a dictionary of pairs of values to map tick marks to data values
            Dictionary<double, double> mapping = new Dictionary<double, double>();

            // First add the lower-frequency tick marks. These are easy, since they're already mapped relative to the lower profile
            double lowerProfileMinimumX = lowerTickMarks[0]; // Starting at least negative bound
            foreach (double lowerTickMark in lowerTickMarks)
            {
                double key = lowerTickMark;
                double value = lowerTickMark;
                // Keys are layout positions and values are the labels. Example: 40 MHz bandwidth,
                // tick -20 gives key 0 and label -20. A repeated key would make Add throw.
                mapping.Add(key - lowerProfileMinimumX, value);
            }

            // Now add the mappings for the upper-frequency profile. The upper profile tick marks are shifted to occur after the lower profile, with the gap in between as well.
            double upperTickMarkOffset = lowerProfile.Bandwidth * MHzScaleFactor + XGap;
            double upperProfileMinimumX = upperTickMarks[0];
            foreach (double upperTickMark in upperTickMarks)
            {
                double key = upperTickMark;
                double value = upperTickMark;
                // Example: lower 40 MHz, offset 60; an upper tick of -40 with minimum -40 is
                // placed at 60 and labelled -40.
                mapping.Add(upperTickMarkOffset + (key - upperProfileMinimumX), value);
            }

            return mapping;
        }

        /// <summary>
        /// Generate tick marks for two profiles separated on the x-axis. In the zoomed scene, the graph can show (portions of) the 
        /// lower profile, the upper profile, both the profiles/the entire width, or the gap when zoomed in enough.
        /// </summary>
        /// <param name="lowerProfile">The lower-frequency profile.</param>
        /// <param name="upperProfile">The upper-frequency profile.</param>
        /// <returns>The resulting tick mark to data value mapping.</returns>
        private Dictionary<double, double> GenerateZoomedSeparateProfilesTickMarkMapping(WlanSpectralProfileCombinedGateProfile lowerProfile, WlanSpectralProfileCombinedGateProfile upperProfile)
        {
            // If the x-axis currently has a range which does not clip the graph (e.g. between -20MHz - 20MHz),
            // no tick marks need to be generated (everything on the axis remains within the existing data traces).
            if (this.XMin > this.lowerProfileStopX && this.XMax < this.upperProfileStartX)
            {
                return new Dictionary<double, double>();
            }

            // Calculate the partial x range for each of the profiles and get a nice set of tick marks for them (from
            // one-two-five tick marks)
            bool generateLowerProfileTickMarks = false;
            // Subtracting B0/2 turns a layout position 0..B0 into a label -B0/2..+B0/2; adding it
            // back below recovers the position.
            double lowerPartialTickMarkOffset = -(lowerProfile.Bandwidth * MHzScaleFactor / 2);
            double partialXMin = this.lowerProfileStartX + lowerPartialTickMarkOffset;
            double partialXMax = this.lowerProfileStopX + lowerPartialTickMarkOffset;
            if (this.XMin <= this.lowerProfileStopX)
            {
                // Lower ticks are made only when the left edge reaches the lower profile; the
                // right end is clipped to XMax only if XMax also lies inside it.
                partialXMin = this.XMin + lowerPartialTickMarkOffset;
                generateLowerProfileTickMarks = true;
            }

            if (this.XMax <= this.lowerProfileStopX)
            {
                partialXMax = this.XMax + lowerPartialTickMarkOffset;
            }

            // Calculate the partial x range for each of the profiles and get a nice set of tick marks for them (from
            // one-two-five tick marks)
            bool generateUpperProfileTickMarks = false;
            double partialUpperX = upperProfile.Bandwidth * MHzScaleFactor / 2;
            double upperPartialMinX = -partialUpperX;
            double upperPartialTickMarkOffset = upperPartialMinX;

            if (this.XMin >= this.upperProfileStartX)
            {
                // The upper start is clipped only when XMin is past the gap; otherwise the range
                // starts at -B1/2, where the upper profile begins.
                upperPartialMinX = this.XMin - this.upperProfileStartX + upperPartialTickMarkOffset;
                generateUpperProfileTickMarks = true;
            }

            if (this.XMax >= this.upperProfileStartX)
            {
                // This is converted from layout to label the same way: subtract the upper start,
                // then shift by -B1/2.
                partialUpperX = this.XMax - this.upperProfileStartX + upperPartialTickMarkOffset;
                generateUpperProfileTickMarks = true;
            }

            // Assemble tick mark values/mapped data values in a dictionary
            Dictionary<double, double> mapping = new Dictionary<double, double>();
            if (generateLowerProfileTickMarks)
            {
                // Add the lower-frequency tick marks. These are easy, since they're already mapped relative to the lower profile
                List<double> partialLowerTickMarks = this.GetOneTwoFiveTickMarksForRange(partialXMin, partialXMax);
                foreach (double lowerTickMark in partialLowerTickMarks)
                {
                    double key = lowerTickMark;
                    double value = lowerTickMark;
                    mapping.Add(key - lowerPartialTickMarkOffset, value);
                }
            }

            if (generateUpperProfileTickMarks)
            {
                // Add the upper-frequency tick marks.  The upper profile tick marks are shifted to occur after the lower profile, with the gap in between.
                List<double> partialUpperTickMarks = this.GetOneTwoFiveTickMarksForRange(upperPartialMinX, partialUpperX);
                double upperTickMarkOffset = lowerProfile.Bandwidth * MHzScaleFactor + XGap;
                foreach (double upperTickMark in partialUpperTickMarks)
                {
                    double key = upperTickMark;
                    double value = upperTickMark;
                    // This reverses the label shift and places the tick after the lower profile
                    // and the gap.
                    mapping.Add(upperTickMarkOffset + (key - upperPartialTickMarkOffset), value);
                }
            }

            return mapping;
        }

        /// <summary>
        /// Determine if profile 0 has a lower starting frequency. In the case where the profile is a unified profile
        /// (CarrierFrequencyOrOffset of 0), the profile order is irrelevant (and likely to be false).
        /// </summary>
        /// <returns>Whether or not profile 0 has a lower frequency, where they cannot both be 0kHz.</returns>
        private bool Profile0IsLower()
        {
            // If both carriers are equal, as for a single profile at offset 0, this is false and
            // profile 1 is treated as the lower one.
            return this.referenceGate.Profile[0].CarrierFrequencyOrOffset < this.referenceGate.Profile[1].CarrierFrequencyOrOffset;
        }

        /// <summary>
        /// Generates a valid list of one-two-five tick marks within the specified range.
        /// </summary>
        /// <param name="minX">The minimum x value to test against.</param>
        /// <param name="maxX">The maximum x value to test against.</param>
        /// <returns>The list of one-two-five tick mark values within the range.</returns>
        private List<double> GetOneTwoFiveTickMarksForRange(double minX, double maxX)
        {
            // Generate valid one-two-five tick marks
            OneTwoFiveTickMark tempOneTwoFiveTickMark = new OneTwoFiveTickMark(string.Format("F{0}", this.XScaleAccuracy), !this.IsZoomed);
            AxisInfo tempAxisInfo = new AxisInfo(new Point(minX, 0), minX, maxX, Orientation.Horizontal);
            // This cap bounds how many ticks each profile contributes to the map.
            tempOneTwoFiveTickMark.MaxNumberOfTicks = 10;
            tempOneTwoFiveTickMark.Initialize(tempAxisInfo);

            List<double> oneTwoFiveTickMarks = new List<double>();
            foreach (TickValue tickValue in tempOneTwoFiveTickMark)
            {
                oneTwoFiveTickMarks.Add(tickValue.Value);
            }

            return oneTwoFiveTickMarks;
        }

        /// <summary>
        /// Create and add the two markers for the graph.
        /// </summary>
        private void CreateMarkers()
        {
            this.marker1Info = new MarkerInfo();
            this.marker1Info.UnitsX = "MHz";
            this.marker1Info.UnitsY = "dBm";
            this.marker1Info.PositionFormat = "{0:F1} {1}";
            this.marker1Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker1Info);

            this.marker2Info = new MarkerInfo();
            this.marker2Info.UnitsX = "MHz";
            this.marker2Info.UnitsY = "dBm";
            this.marker2Info.PositionFormat = "{0:F1} {1}";
            this.marker2Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker2Info);

            this.SetDefaultMarkerPositions();
        }

        /// <summary>
        /// Sets the positions for the graphical markers for the current configuration (combined profile or separate
        /// profile), either 1/3 2/3 position along the x-axis or the markers relative to the center of each profile 
        /// (if the two profiles are spearated).
        /// </summary>
        private void SetDefaultMarkerPositions()
        {
            // With no traces the separate-profile layout cannot be used, so the one-third and
            // two-thirds placement is the fallback.
            if (this.profileIsCombined || this.dataTraces.Count == 0)
            {
                this.SetCombinedProfileDefaultMarker1Position();
                this.SetCombinedProfileDefaultMarker2Position();
            }
            else
            {
                this.SetSeparateProfileDefaultMarker1Position();
                this.SetSeparateProfileDefaultMarker2Position();
            }
        }

        /// <summary>
        /// Set the default position for marker one when the profiles are combined.
        /// </summary>
        private void SetCombinedProfileDefaultMarker1Position()
        {
            this.marker1Info.Position = ((this.XMax - this.XMin) / 3) + this.XMin;
        }

        /// <summary>
        /// Set the default position for marker 2 when the profiles are combined.
        /// </summary>
        private void SetCombinedProfileDefaultMarker2Position()
        {
            this.marker2Info.Position = (((this.XMax - this.XMin) / 3) * 2) + this.XMin;
        }

        /// <summary>
        /// Set the default position for marker one when the profiles are separated.
        /// </summary>
        private void SetSeparateProfileDefaultMarker1Position()
        {
            // This is the centre of profile 0's layout span, since that span starts at 0.
            this.marker1Info.Position = (this.referenceGate.Profile[0].Bandwidth * MHzScaleFactor) / 2;
        }
        /// <summary>
        /// Set the default position for marker 2 when the profiles are separated.
        /// </summary>
        private void SetSeparateProfileDefaultMarker2Position()
        {
            double profile0EndPoint = this.referenceGate.Profile[0].Bandwidth * MHzScaleFactor;
            double profile1StartPoint = profile0EndPoint + XGap;
            // This is the centre of the upper span, B0 + gap + B1/2; it uses profile 0's bandwidth
            // as the first span, whichever carrier is lower.
            this.marker2Info.Position = profile1StartPoint + ((this.referenceGate.Profile[1].Bandwidth * MHzScaleFactor) / 2);
        }

        /// <summary>
        /// Create two limit masks for the graph (the first representing all in-band to N.Hz offset, and the second
        /// representing N.Hz offset to out-band for both). There will only be a second full mask displayed in the case
        /// where there are two gates simultaneously.
        /// </summary>
        private void CreateSpectralMask()
        {
            this.spectralMask = new LimitMask[2]
            {
                new LimitMask("SpectralMask0"),
                new LimitMask("SpectralMask1")
            };
            this.LimitCollection.Add(this.spectralMask[0]);
            this.LimitCollection.Add(this.spectralMask[1]);
        }

        /// <summary>
        /// Event handler used to handle property changed events on the viewer.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                this.spectrumGraphicalCombinedMeasurement.Enabled = this.Enabled;
            }
        }

        /// <summary>
        /// Event handler used to handle property changed events on the segment measurement.
        /// </summary>
        /// <param name="sender">The sender of the event. Will be a member of the SegmentMeasurement Map instance </param>
        /// <param name="e">The event arguments.</param>
        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GraphicalResult")
            {
                // Update the gate profiles and the graph on the dispatcher thread
                this.dispatcher.Invoke((Action)(() =>
                    {
                        this.referenceGate = this.GetReferenceGate();
                        this.UpdateGraph();
                    }),
                    DispatcherPriority.Send);
            }
        }

        /// <summary>
        /// Event handler used to handle changes to the gate configuration.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GateAssignments")
            {
                this.UpdateTraceCollection();
            }
        }

        /// <summary>
        /// Retrieve the first available gate profile, starting from gate 1.  The gate profile is used to determine
        /// the profile avaiable in the measurement.
        /// </summary>
        /// <returns>A reference to the Gate Profile of a valid gate (whichever occurs first).</returns>
        private WlanSpectralProfileCombinedGate GetReferenceGate()
        {
            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult == null)
            {
                return null;
            }

            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate1Profile != null)
            {
                return this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate1Profile;
            }

            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate2Profile != null)
            {
                return this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate2Profile;
            }

            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate3Profile != null)
            {
                return this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate3Profile;
            }

            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate4Profile != null)
            {
                return this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate4Profile;
            }

            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate5Profile != null)
            {
                return this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate5Profile;
            }

            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate6Profile != null)
            {
                return this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate6Profile;
            }

            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate7Profile != null)
            {
                return this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate7Profile;
            }

            if (this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate8Profile != null)
            {
                return this.spectrumGraphicalCombinedMeasurement.GraphicalResult.Gate8Profile;
            }

            return null;
        }


        /// <summary>
        /// Update the data trace collection for all changes to the data.
        /// </summary>
        private void UpdateGraph()
        {
            WlanSpectralProfileCombined graphicalResult = this.spectrumGraphicalCombinedMeasurement.GraphicalResult;
            if (graphicalResult != null && graphicalResult.NumberOfGates > 0 && this.referenceGate != null && this.referenceGate.NumberOfProfiles > 0)
            {
                // If the profile combination!='true/false' as a change occurred for the entire graph, so for whether or not
                // the profiles are combined or not combined.
                bool profilesCombined = this.referenceGate.NumberOfProfiles == 1;
                bool profileCombinationChanged = profilesCombined != this.profileIsCombined;
                if (profileCombinationChanged)
                {
                    this.profileIsCombined = profilesCombined;
                    // Switching layout invalidates marker positions, so the next trace update puts
                    // them back at the defaults.
                    this.firstTraceUpdate = true; // Update markers to the default position as well
                }

                // Calculate the width of the new horizontal axis (x-axis), which depends on whether profiles are
                // combined or separated.
                double xWidth;
                if (profilesCombined)
                {
                    xWidth = this.referenceGate.Profile[0].Bandwidth * MHzScaleFactor;
                }
                else
                {
                    xWidth = (this.referenceGate.Profile[0].Bandwidth + this.referenceGate.Profile[1].Bandwidth) * MHzScaleFactor + XGap;
                }

                // If either the profiles switched from combined to non-combined (or inversely), or the profile width is different,
                // the x-scale has to be moved to match the new of the new width.
                if (profileCombinationChanged || this.xWidth != xWidth)
                {
                    // If an existing setup shows the graph zoomed in, a 'new' graph will always show this graph unzoomed.  This avoids
                    // weird situations where the user is zoomed into a part of a profile which is no longer displayed on the axis.
                    if (this.IsZoomed)
                    {
                        // The zoom is dropped first, so the new limits set below are not applied
                        // on top of a zoomed view.
                        this.RestoreFullView();
                    }

                    // Adjust a bunch of values for the new width.
                    this.xWidth = xWidth;
                    if (this.profileIsCombined)
                    {
                        this.currentStopX = this.xWidth / 2;
                        this.currentStartX = -this.currentStopX;
                        this.lowerProfileStartX = double.NaN;
                        // NaN makes every gap comparison false, so the separate-profile limits
                        // play no part in the combined layout.
                        this.lowerProfileStopX = double.NaN;
                        this.upperProfileStartX = double.NaN;
                        this.upperProfileStopX = double.NaN;
                    }
                    else
                    {
                        // Calculate new min/max values for the x-axis when profiles are separated. The lower profile starts at 0 and ends at B0 [MHz].
                        // The upper profile starts after the lower profile and gap, and ends at B0 + XGap + B1 [MHz].
                        this.currentStartX = 0;
                        this.currentStopX = xWidth;
                        bool profile0IsLower = this.Profile0IsLower();
                        WlanSpectralProfileCombinedGateProfile lowerProfile = profile0IsLower ? this.referenceGate.Profile[0] : this.referenceGate.Profile[1];

                        this.lowerProfileStartX = this.currentStartX;
                        // The lower profile's layout span uses the bandwidth of the lower carrier.
                        this.lowerProfileStopX = lowerProfile.Bandwidth * MHzScaleFactor;
                        this.upperProfileStartX = this.lowerProfileStopX + XGap;
                        this.upperProfileStopX = this.currentStopX;
                    }
                    
                    this.XMin = this.currentStartX;
                    this.XMax = this.currentStopX;
                    this.MinimumXValue = this.XMin;
                    this.MaximumXValue = this.XMax;

                    this.ReSize();
                }

                // The peak search starts at the bottom of the initial y range, so samples below it
                // never select a mask gate.
                this.maskPeakPower = InitialyMin;

                // Update the traces for all gate profiles (this will reset the data trace to have no sections if the gate profile is null)
                this.UpdateGateTrace(0, graphicalResult.Gate1Profile);
                this.UpdateGateTrace(1, graphicalResult.Gate2Profile);
                this.UpdateGateTrace(2, graphicalResult.Gate3Profile);
                this.UpdateGateTrace(3, graphicalResult.Gate4Profile);
                this.UpdateGateTrace(4, graphicalResult.Gate5Profile);
                this.UpdateGateTrace(5, graphicalResult.Gate6Profile);
                this.UpdateGateTrace(6, graphicalResult.Gate7Profile);
                this.UpdateGateTrace(7, graphicalResult.Gate8Profile);

                // Update the spectral mask (and set either one or two masks to be displayed)
                this.UpdateSpectralMask();
            }
        }

        /// <summary>
        /// Update the trace with the supplied index with the supplied gate data. In the case where
        /// there are two profiles in the data, the 2nd section of the trace will be mapped using
        /// the start/end values calculated earlier for the layout of the graph's x-axis.
        /// </summary>
        /// <param name="traceIndex">The index of the trace to update.</param>
        /// <param name="gate">The gate containing the data points for the trace.</param>
        private void UpdateGateTrace(int traceIndex, WlanSpectralProfileCombinedGate gate)
        {
            if (gate != null && gate.NumberOfProfiles > 0)
            {
                // Iterate through the gate profile data points, and add them as sections to the new spectrum trace
                // (mapping to be segments over 0-B MHz and then offset by B+Gap - B+Gap+B MHz so that the profiles do not overlap on the graph)
                Collection<ICollection<Point>> sections = new Collection<ICollection<Point>>();
                if (this.profileIsCombined)
                {
                    if (gate.Profile[0] != null && gate.Profile[0].NumberOfPoints > 0)
                    {
                        // Any full-scale data trace shows the full range of the set minimum & maximum x values.
                        sections.Add(this.GetProfileTrace(this.currentStartX, this.currentStopX, gate.Profile[0]));
                        if (this.CheckProfileForPeakPower(gate.Profile[0]))
                        {
                            // The gate number is 1-based. The last gate to raise the running peak
                            // decides which gate's mask is shown.
                            this.maskGateNumber = traceIndex + 1;
                        }
                    }
                }
                else
                {
                    if (gate.Profile[0] != null && gate.Profile[0].NumberOfPoints > 0)
                    {
                        // The lower profile starts at 0, and extends for B0 MHz.
                        sections.Add(this.GetProfileTrace(this.currentStartX, gate.Profile[0].Bandwidth * MHzScaleFactor, gate.Profile[0]));
                        if (this.CheckProfileForPeakPower(gate.Profile[0]))
                        {
                            this.maskGateNumber = traceIndex + 1;
                        }
                    }

                    if (gate.Profile[1] != null && gate.Profile[1].NumberOfPoints > 0)
                    {
                        // The upper profile starts at B0+Gap, and extends for B1 MHz (so stops at B0 + Gap + B1).
                        sections.Add(this.GetProfileTrace(this.currentStopX - (gate.Profile[1].Bandwidth * MHzScaleFactor), this.currentStopX, gate.Profile[1]));
                        if (this.CheckProfileForPeakPower(gate.Profile[1]))
                        {
                            this.maskGateNumber = traceIndex + 1;
                        }
                    }
                }

                // This runs on the first gate that has data, so the defaults use the newly set
                // limits and bandwidths.
                if (this.firstTraceUpdate)
                {
                    this.SetDefaultMarkerPositions();
                    this.firstTraceUpdate = false;
                }

                (this.dataTraces[traceIndex] as MultiSectionDataTrace).ReplaceSections(sections);
            }
            else
            {
                this.dataTraces[traceIndex].ClearSections();
            }
        }

        /// <summary>
        /// Check the profiles in a gate to see if they have higher values than previously seen, marking the most 
        /// recently set maximum peak power in a gate.
        /// </summary>
        /// <param name="profile">The profile to be checked.</param>
        /// <returns>True if a new maximum value was found, false otherwise.</returns>
        private bool CheckProfileForPeakPower(WlanSpectralProfileCombinedGateProfile profile)
        {
            bool peakPowerChanged = false;
            for (int i = 0; i < profile.NumberOfPoints; i++)
            {
                if (profile.Profile[i] > this.maskPeakPower)
                {
                    this.maskPeakPower = profile.Profile[i];
                    peakPowerChanged = true;
                }
            }

            return peakPowerChanged;
        }

        /// <summary>
        /// Get a profile trace, with the x-values spread equally from the supplied min to the supplied max, 
        /// representing the data values.
        /// </summary>
        /// <param name="startX">The start value to spread the trace over.</param>
        /// <param name="stopX">The end value to spread the trace over.</param>
        /// <param name="profile">The profile to generate the trace for.</param>
        /// <returns>The resulting profile trace.</returns>
        private Collection<Point> GetProfileTrace(double startX, double stopX, WlanSpectralProfileCombinedGateProfile profile)
        {
            double currentX = startX;
            // A profile with one point divides by zero here, which gives a step of NaN; a profile
            // with none adds no points.
            double xStepValue = (stopX - startX) / (profile.NumberOfPoints - 1);
            Collection<Point> points = new Collection<Point>();
            for (int i = 0; i < profile.NumberOfPoints; i++)
            {
                points.Add(new Point(currentX, profile.Profile[i]));
                currentX += xStepValue;
            }

            return points;
        }

        /// <summary>
        /// Get a profile trace, with the x-values spread equally from the supplied min to the supplied max, 
        /// representing the data values.
        /// </summary>
        /// <param name="startX">The start value to spread the trace over.</param>
        /// <param name="stopX">The end value to spread the trace over.</param>
        /// <param name="maskProfile">The profile to generate the trace for (mask profile, not a data profile).</param>
        /// <returns>The resulting profile trace.</returns>
        private Collection<Point> GetProfilemask(double startX, double stopX, WlanSpectralProfileCombinedMaskProfile maskProfile)
        {
            double currentX = startX;
            // This follows the same rule as GetProfileTrace: one point gives a NaN step, none
            // gives an empty mask.
            double xStepValue = (stopX - startX) / (maskProfile.NumberOfPoints - 1);
            Collection<Point> points = new Collection<Point>();
            for (int i = 0; i < maskProfile.NumberOfPoints; i++)
            {
                points.Add(new Point(currentX, maskProfile.MaskValues[i]));
                currentX += xStepValue;
            }

            return points;
        }

        /// <summary>
        /// Configure the data trace collection with the maximum supported number of gates.
        /// </summary>
        private void ConfigureDataTraceCollection()
        {
            this.dataTraces = new List<MultiSectionDataTrace>();
            // There is one trace per possible gate, so trace index n-1 always belongs to gate n.
            for (int gateNumber = 1; gateNumber <= MaxGates; gateNumber++)
            {
                MultiSectionDataTrace dataTrace = this.CreateDataTrace(gateNumber);
                this.dataTraces.Add(dataTrace);
            }

            this.UpdateTraceCollection();
        }

        /// <summary>
        /// Update the data trace collection for when the gate configuration changes.
        /// </summary>
        private void UpdateTraceCollection()
        {
            // The collection is rebuilt from the full set, so a gate that is assigned again
            // reappears.
            this.TraceCollection.Clear();
            foreach (MultiSectionDataTrace dataTrace in this.dataTraces)
            {
                this.TraceCollection.Add(dataTrace);
            }

            foreach (MeasurementGateAssignment assignment in this.gateConfiguration.GateAssignments)
            {
                if (!assignment.Assigned)
                {
                    // Gate numbers are 1-based; a gate number above MaxGates would throw here.
                    this.TraceCollection.Remove(this.dataTraces[assignment.Gate.Number - 1]);
                }
            }
        }
        
        /// <summary>
        /// Update the spectral mask collection if there is a change to the graph.
        /// </summary>
        private void UpdateSpectralMask()
        {
            WlanSpectralProfileCombinedMask mask;
            // The summary mask and the per-packet mask are chosen by the last update type, both
            // for the gate that set the peak.
            if (this.spectrumGraphicalCombinedMeasurement.LastResultUpdateType == MeasurementResultsType.Summary)
            {
                mask = this.spectrumGraphicalCombinedMeasurement.GetSummaryMask(this.maskGateNumber);
            }
            else
            {
                mask = this.spectrumGraphicalCombinedMeasurement.GetPacketMask(
                    this.spectrumGraphicalCombinedMeasurement.LastPacketUpdated,
                    this.maskGateNumber);
            }

            // Without a mask both limits are cleared, so no mask from an earlier result stays on
            // screen.
            if (mask == null)
            {
                // Clear the mask profiles
                this.spectralMask[0].Clear();
                this.spectralMask[1].Clear();
                return;
            }

            // In the case of a combined profile, only org1 is displayed, so if it's non-null update the 
            // trace (and clear org2)
            if (this.profileIsCombined)
            {
                // Only the first mask applies to the combined layout. Mask 0 is left as it was if
                // its profile is empty.
                this.spectralMask[1].Clear();
                if (mask.MaskProfiles[0] != null && mask.MaskProfiles[0].NumberOfPoints > 0)
                {
                    this.spectralMask[0].Replace(this.GetProfilemask(this.currentStartX, this.currentStopX, mask.MaskProfiles[0]));
                }
            }
            else
            {
                if (mask.MaskProfiles[0] != null && mask.MaskProfiles[0].NumberOfPoints > 0)
                {
                    this.spectralMask[0].Replace(this.GetProfilemask(this.currentStartX, mask.MaskProfiles[0].Bandwidth * MHzScaleFactor, mask.MaskProfiles[0]));
                }

                if (mask.MaskProfiles[1] != null && mask.MaskProfiles[1].NumberOfPoints > 0)
                {
                    // The upper mask is anchored to the right edge, the same way as the upper data
                    // section.
                    this.spectralMask[1].Replace(this.GetProfilemask(this.currentStopX - (mask.MaskProfiles[1].Bandwidth * MHzScaleFactor), this.currentStopX, mask.MaskProfiles[1]));
                }
            }
        }
    }
}
