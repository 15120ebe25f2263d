/*
 * Plots per-subcarrier EVM in dB as a star scatter trace for an OFDM WLAN segment, with the X axis
 * spanning the measured subcarrier indices. A PropertyChanged subscription on the EVM measurement
 * marshals every change whose property name ends in "Result" onto the dispatcher captured at
 * construction, and the view then rebuilds the trace from the per-data and per-pilot EVM lists.
 * For the standards this view branches on (11n, 11ac, 11ax, 11be), pilot positions come from fixed
 * index tables chosen by standard and channel width. For 11ax and 11be TB PPDUs, a per-subcarrier
 * type list is cached first and then decides which indices are skipped, data or pilot. When the
 * subcarrier count changes, the axis limits are reset and any zoom is undone; two markers are
 * placed at one third and two thirds of the X span on the first trace.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Keeps a single trace and two markers, and rebuilds the trace from scratch on every result
    /// update instead of appending to it.
    /// </summary>
    public class WlanOfdmEvmVsSubcarrierMeas : BaseSegmentMeasurementWithScalableGraph
    {
        /// <summary>
        /// The Y axis starts at 5 dB per division, with the reference value 0 at the top of the
        /// grid.
        /// </summary>
        private static readonly double InitialyScalePerDivision = 5;
        private static readonly double InitialyReferenceValue = 0;

        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The Y axis starts at the reference value and extends NumberOfTickMarks - 1 divisions of
        /// 5 dB below it, so the initial grid ends at 0 dB and runs downward.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1);

        /// <summary>
        /// The initial X span of -32..32 matches the starting numberOfSubCarriers of 64 (64 / 2 =
        /// 32), so a first result with 64 subcarriers does not trigger an axis reset.
        /// </summary>
        private const int InitialxMin = -32;
        private const int InitialxMax = 32;

	    /// <summary>
	    /// Bounds handed to the base class for user scaling: the scale per division stays within
	    /// 0.1..50 and the reference value within -200..100.
	    /// </summary>
	    private const double MinimumScalePerDivision = 0.1;
	    private const double MaximumScalePerDivision = 50;
	    private const double MinimumReferenceValue = -200;
	    private const double MaximumReferenceValue = 100;
	    private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

	    /// <summary>
	    /// Source of both the EVM results and the segment configuration (standard, PPDU type and
	    /// format) that every channel-width check reads.
	    /// </summary>
	    private WlanOfdmAdvancedEvmMeasurement wlanOfdmAdvancedEvmMeasurement;
        /// <summary>
        /// Dispatcher of the thread that constructed the view; every trace update runs through it.
        /// </summary>
        private Dispatcher dispatcher;
        private DataTrace trace;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        /// <summary>
        /// Set by the constructor and cleared after the first successful trace build, so markers
        /// are repositioned only once to the axis range of real data.
        /// </summary>
        private bool firstTraceUpdate;
        /// <summary>
        /// Subcarrier count behind the current X limits; a result with a different count triggers
        /// an axis reset.
        /// </summary>
        private int numberOfSubCarriers;
        private bool disposed;
        /// <summary>
        /// Cached subcarrier type list for TB PPDUs, written by
        /// UpdateTrace(WlanOfdmAdvancedSUBCarrierTYPEResult) and read by the UpdateTraceAX_TB call
        /// dispatched right after it; null means no usable type list.
        /// </summary>
        private WlanOfdmAdvancedSUBCarrierTYPEResult SUBCarrierTYPEResult;

        /// <summary>
        /// The base call sets the initial X/Y graph size, logarithmic value scaling and a tick
        /// spacing of 1 on the X axis, before the body adds the axes, markers and trace.
        /// </summary>
        public WlanOfdmEvmVsSubcarrierMeas(WlanOfdmAdvancedEvmMeasurement wlanOfdmAdvancedEvmMeasurement)
            : base(
                "EVM v Subcarrier",
		        wlanOfdmAdvancedEvmMeasurement,
		        new GraphSize(new System.Windows.Point(InitialxMin, InitialyMin),
		                      new System.Windows.Point(InitialxMax, InitialyMax)),
		        "EVM (dB)",
		        true,
		        InitialyScalePerDivision,        // ScalePerDivision
		        "dB",                            // ScaleUnits
                MinimumScalePerDivision,         // MinimumScalePerDivision
                MaximumScalePerDivision,         // MaximumScalePerDivision
                InitialyReferenceValue,          // ReferenceValue
                "dBm",                           // ReferenceValueUnits
                MinimumReferenceValue,           // MinimumReferenceValue
                MaximumReferenceValue,           // MaximumReferenceValue
                InitialReferenceLinePosition,    // ReferenceLinePosition
                true,                            // ValueScalingIsLogarithmic
                "Subcarrier",                    // XAxisTitle
                InitialxMin,                     // InitialxMin
                InitialxMax,                     // InitialxMax
                1)                               // SpacingBetweenTickMarks
        {
            UniqueIdentity = wlanOfdmAdvancedEvmMeasurement.EvmVsSubcarrierUniqueIdentity;

            // Axes and markers are created after the base has set XMin/XMax, because the default
            // marker positions are computed from those limits.
            CreateAxes();

            CreateMarkers();

            numberOfSubCarriers = 64;
            firstTraceUpdate = true;

            // The trace is registered with TraceCollection once here; later updates only call
            // Replace or Clear on this same instance.
            trace = new DataTrace("EVM v Subcarrier", "Data Subcarrier", string.Empty, "EVM", "dB", "ScatterPlot")
	        {
                Settings = new Settings(Shape.Star, 1),
	        };
            TraceCollection.Add(trace);

            this.wlanOfdmAdvancedEvmMeasurement = wlanOfdmAdvancedEvmMeasurement;
            // From here on, any property change on the measurement whose name ends in "Result"
            // rebuilds the trace; Dispose removes this handler again.
            this.wlanOfdmAdvancedEvmMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;

            // CurrentDispatcher belongs to the thread that runs the constructor, so the handler
            // marshals updates back to that thread, whatever thread raises the event.
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// The disposed guard makes repeated calls harmless, so the handler is removed and the base
        /// class disposed only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                wlanOfdmAdvancedEvmMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;

                base.Dispose(disposing);

                disposed = true;
            }
        }

        /// <summary>
        /// Each Is...PilotSubCarrier table returns true only for the listed signed subcarrier
        /// indices; any other index, including 0, is treated as data by IsPilotSubCarrier.
        /// </summary>
        private static bool Is160MHzChannelPilotSubCarrier(int subCarrier)
        {
            switch (subCarrier)
            {
                case -231:
                case -203:
                case -167:
                case -139:
                case -117:
                case -89:
                case -53:
                case -25:
                case 25:
                case 53:
                case 89:
                case 117:
                case 139:
                case 167:
                case 203:
                case 231:
                    return true;
            }

            return false;
        }

        private static bool Is80MHzChannelPilotSubCarrier(int subCarrier)
        {
            switch (subCarrier)
            {
                case -103:
                case -75:
                case -39:
                case -11:
                case 11:
                case 39:
                case 75:
                case 103:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Used only for an 11n 40 MHz duplex PPDU; its index set differs from the plain 40 MHz
        /// table below it.
        /// </summary>
        private static bool Is40MHzDuplexPilotSubCarrier(int subCarrier)
        {
            switch (subCarrier)
            {
                case -53:
                case -39:
                case -25:
                case -9:
                case 9:
                case 25:
                case 39:
                case 53:
                    return true;
            }

            return false;
        }

        private static bool Is40MHzChannelPilotSubCarrier(int subCarrier)
        {
            switch (subCarrier)
            {
                case -53:
                case -25:
                case -11:
                case 11:
                case 25:
                case 53:
                    return true;
            }

            return false;
        }

        private static bool Is20MHzChannelPilotSubCarrier(int subCarrier)
        {
            switch (subCarrier)
            {
                case -21:
                case -7:
                case 7:
                case 21:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// The _11ax and _11be tables are picked by IsPilotSubCarrier from the segment's current
        /// standard and PPDU type.
        /// </summary>
        private static bool Is160MHzChannelPilotSubCarrier_11ax(int subCarrier)
        {
            switch (subCarrier)
            {
                case -980:
                case -912:
                case -846:
                case -778:
                case -738:
                case -670:
                case -604:
                case -536:
                case -488:
                case -420:
                case -354:
                case -286:
                case -246:
                case -178:
                case -112:
                case  -44:
                case   44:
                case  112:
                case  178:
                case  246:
                case  286:
                case  354:
                case  420:
                case  488:
                case  536:
                case  604:
                case  670:
                case  738:
                case  778:
                case  846:
                case  912:
                case  980:
                    return true;
            }

            return false;
        }

        private static bool Is80MHzChannelPilotSubCarrier_11ax(int subCarrier)
        {
            switch (subCarrier)
            {
                case -468:
                case -400:
                case -334:
                case -266:
                case -226:
                case -158:
                case  -92:
                case  -24:
                case   24:
                case   92:
                case  158:
                case  226:
                case  266:
                case  334:
                case  400:
                case  468:
                    return true;
            }

            return false;
        }

        private static bool Is40MHzChannelPilotSubCarrier_11ax(int subCarrier)
        {
            switch (subCarrier)
            {
                case -238:
                case -212:
                case -170:
                case -144:
                case -104:
                case  -78:
                case  -36:
                case  -10:
                case   10:
                case   36:
                case   78:
                case  104:
                case  144:
                case  170:
                case  212:
                case  238:
                    return true;
            }

            return false;
        }

        private static bool Is20MHzChannelPilotSubCarrier_11ax(int subCarrier)
        {
            switch (subCarrier)
            {
                case -116:
                case  -90:
                case  -48:
                case  -22:
                case   22:
                case   48:
                case   90:
                case  116:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Used only when the segment is 11be and its PPDU type is 320 MHz; this is the widest
        /// table, reaching ±2004.
        /// </summary>
        private static bool Is320MHzChannelPilotSubCarrier_11be(int subCarrier)
        {
			switch (subCarrier)
			{
                case -2004:
                case -1936:
			    case -1870:
			    case -1802:
			    case -1756:
			    case -1688:
			    case -1622:
			    case -1554:
			    case -1518:
			    case -1450:
			    case -1384:
			    case -1316:
			    case -1270:
			    case -1202:
			    case -1136:
			    case -1068:
			    case  -980:
			    case  -912:
			    case  -846:
			    case  -778:
                case  -732:
                case  -664:
                case  -598:
                case  -530:
                case  -494:
                case  -426:
                case  -360:
                case  -292:
                case  -246:
                case  -178:
                case  -112:
                case   -44:
                case    44:
                case   112:
                case   178:
                case   246:
                case   292:
                case   360:
                case   426:
                case   494:
                case   530:
                case   598:
                case   664:
                case   732:
                case   778:
                case   846:
                case   912:
                case   980:
                case  1068:
                case  1136:
                case  1202:
                case  1270:
                case  1316:
                case  1384:
                case  1450:
                case  1518:
                case  1554:
                case  1622:
                case  1688:
                case  1756:
                case  1802:
                case  1870:
                case  1936:
                case  2004:
                    return true;
            }

            return false;
        }

        private static bool Is160MHzChannelPilotSubCarrier_11be(int subCarrier)
        {
			switch (subCarrier)
			{
			    case -980:
			    case -912:
			    case -846:
			    case -778:
                case -738:
                case -670:
                case -604:
                case -536:
                case -488:
                case -420:
                case -354:
                case -286:
                case -246:
                case -178:
                case -112:
			    case  -44:
				case   44:
			    case  112:
			    case  178:
                case  246:
                case  286:
                case  354:
                case  420:
                case  488:
                case  536:
                case  604:
                case  670:
                case  738:
                case  778:
                case  846:
                case  912:
                case  980:
                    return true;
            }

            return false;
        }

        private static bool Is80MHzChannelPilotSubCarrier_11be(int subCarrier)
        {
            switch (subCarrier)
            {
                case -468:
                case -400:
                case -334:
                case -266:
                case -226:
                case -158:
                case  -92:
                case  -24:
                case   24:
                case   92:
                case  158:
                case  226:
                case  266:
                case  334:
                case  400:
                case  468:
                    return true;
            }

            return false;
        }

        private static bool Is40MHzChannelPilotSubCarrier_11be(int subCarrier)
        {
			switch (subCarrier)
			{
				case -238:
				case -212:
				case -170:
				case -144:
				case -104:
				case  -78:
                case  -36:
				case  -10:
                case   10:
                case   36:
                case   78:
                case  104:
                case  144:
                case  170:
                case  212:
                case  238:
                    return true;
            }

            return false;
        }

        private static bool Is20MHzChannelPilotSubCarrier_11be(int subCarrier)
        {
			switch (subCarrier)
			{
                case -116:
                case  -90:
                case  -48:
				case  -22:
                case   22:
                case   48:
                case   90:
                case  116:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Both markers use the same formats and units: no X unit, Y in dB.
        /// </summary>
        private void CreateMarkers()
        {
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = string.Empty;
            marker1Info.UnitsY = "dB";

	        marker1Info.PositionFormat = "{0} {1}";
	        // The value is shown with two decimals followed by the unit, e.g. -35.27 with "dB"
	        // gives "-35.27 dB".
	        marker1Info.ValueFormat = "{0:" + @"F2" + "} {1}";

            MarkerCollection.Add(marker1Info);

            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = string.Empty;
            marker2Info.UnitsY = "dB";

	        marker2Info.PositionFormat = "{0} {1}";
	        marker2Info.ValueFormat = "{0:" + @"F2" + "} {1}";

            MarkerCollection.Add(marker2Info);

            // The markers are already in the collection, so they get positions from the initial X
            // limits before any data arrives.
            SetDefaultMarkerPositions();
        }

        private void SetDefaultMarkerPositions()
        {
            SetMarker1DefaultPosition();
            SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            // Places marker 1 one third of the way across the current X span.
            marker1Info.Position = (XMax - XMin) / 3 + XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            // Places marker 2 two thirds of the way across; for the initial span -32..32 this is
            // 64 / 3 * 2 - 32 ≈ 10.67.
            marker2Info.Position = (XMax - XMin) / 3.0 * 2.0 + XMin;
        }


        /// <summary>
        /// Chooses how to build the trace from the segment's standard and PPDU format. TB PPDUs on
        /// 11ax/11be take the two-step path: cache the type list, then plot from it. Every other
        /// case plots from the pilot tables. Dispatcher.Invoke is synchronous, so the first
        /// dispatched call has finished before the second starts.
        /// </summary>
        private void SegmentMeasurementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each `as` cast yields null if the segment does not implement that interface; each
            // result is dereferenced only inside the branch for its own standard.
            var wlanConfig11ax = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211axConfig;
            var wlanConfig11be = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211beConfig;
            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AX)
            {
                if (wlanConfig11ax.axPpduFormat == Wlan80211axPpduFormat.PpduTypeTB
                 || wlanConfig11ax.axPpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
                {
                    // The type list must be cached before UpdateTraceAX_TB runs, because that
                    // method reads SUBCarrierTYPEResult and clears the trace when it is null.
                    if (e.PropertyName.EndsWith(@"Result"))
                        dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateTrace(wlanOfdmAdvancedEvmMeasurement.SUBCarrierTYPEAdvancedResult); }));

                    if (e.PropertyName.EndsWith(@"Result"))
                        dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateTraceAX_TB(wlanOfdmAdvancedEvmMeasurement.EvmAdvancedResult); }));
                }
                else
                {
                    if (e.PropertyName.EndsWith(@"Result"))
                        dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateTrace(wlanOfdmAdvancedEvmMeasurement.EvmAdvancedResult); }));
                }
            }
            else if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_BE)
            {
                // 11be follows the same two-step TB sequence as 11ax; other 11be formats fall
                // through to pilot-table classification.
                if (wlanConfig11be.bePpduFormat == Wlan80211bePpduFormat.PpduTypeTB)
                {
                    if (e.PropertyName.EndsWith(@"Result"))
                        dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateTrace(wlanOfdmAdvancedEvmMeasurement.SUBCarrierTYPEAdvancedResult); }));

                    if (e.PropertyName.EndsWith(@"Result"))
                        dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateTraceAX_TB(wlanOfdmAdvancedEvmMeasurement.EvmAdvancedResult); }));
                }
                else
                {
                    if (e.PropertyName.EndsWith(@"Result"))
                        dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateTrace(wlanOfdmAdvancedEvmMeasurement.EvmAdvancedResult); }));
                }
            }
            else
            {
                // Every other standard, including 11n and 11ac, plots directly from the EVM result
                // through the pilot tables.
                if (e.PropertyName.EndsWith(@"Result"))
                    dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateTrace(wlanOfdmAdvancedEvmMeasurement.EvmAdvancedResult); }));
            }
        }

        /// <summary>
        /// Stores the type list only while SUBCarrierTYPEAdvancedResultFlg is set; the trace itself
        /// is not touched here.
        /// </summary>
        private void UpdateTrace(WlanOfdmAdvancedSUBCarrierTYPEResult result)
        {
            if (!wlanOfdmAdvancedEvmMeasurement.SUBCarrierTYPEAdvancedResultFlg)
            {
                // Dropping the cache means the UpdateTraceAX_TB call that follows takes its else
                // branch and clears the trace.
                SUBCarrierTYPEResult = null;
                return;
            }
            SUBCarrierTYPEResult = result;
        }

        /// <summary>
        /// Builds the trace for TB PPDUs. A null result or zero subcarriers leaves the trace
        /// unchanged; a missing or empty type list clears it. Otherwise each position from xMin up
        /// to, but not including, xMax is classified by the type list instead of the pilot tables.
        /// </summary>
        private void UpdateTraceAX_TB(WlanOfdmAdvancedEvmResult result)
        {
            if (result != null && result.NumberOfSubCarriers > 0)
            {
                if ((SUBCarrierTYPEResult != null) && (SUBCarrierTYPEResult.NumberOfElement > 0))
                {
                    // Each loop position reads SUBCarrierTYPE at index subCarrier - xMin, so the
                    // list must hold one entry per subcarrier. On a mismatch the trace is cleared,
                    // and the method returns before the axes are touched and before the flag is
                    // reset.
                    if (SUBCarrierTYPEResult.SUBCarrierTYPE.Count != result.NumberOfSubCarriers)
                    {
                        trace.Clear();
                        return;
                    }

                    bool restoreFullView = false;

                    // A change in subcarrier count forces the axis reset below; an unchanged count
                    // keeps the user's zoom.
                    if (result.NumberOfSubCarriers != numberOfSubCarriers)
                    {
                        numberOfSubCarriers = result.NumberOfSubCarriers;
                        restoreFullView = true;
                    }

                    // The span is symmetric around 0: 256 subcarriers give xMin = -128 and xMax =
                    // 128. Integer division drops the odd one when the count is odd.
                    int xMax = numberOfSubCarriers / 2;
                    int xMin = -xMax;

                    if (restoreFullView)
                    {
                        // Any zoom is undone first, so the new limits and their hard bounds apply
                        // to the full view.
                        if (IsZoomed)
                        {
                            RestoreFullView();
                        }

                        // Both the visible limits and the hard minimum/maximum X values follow the
                        // new span; ReSize then redraws with them.
                        XMin = xMin;
                        XMax = xMax;
                        MinimumXValue = XMin;
                        MaximumXValue = XMax;

                        ReSize();
                    }

                    int indexData = 0;
                    int indexPilot = 0;

                    var evmRefData = new System.Collections.Generic.List<System.Windows.Point>();
                    int distanceSubCarrierEx = 0;

                    // The loop runs xMax - xMin times, e.g. 256 passes for 256 subcarriers, which
                    // fits the type list checked above.
                    for (int subCarrier = xMin; subCarrier < xMax; subCarrier++)
                    {
                        // Type 0 positions get no point. Type 1 takes the next data EVM value and
                        // type 2 the next pilot EVM value, each only while that list still has
                        // values left. Any other type adds nothing but still advances the index.
                        if(SUBCarrierTYPEResult.SUBCarrierTYPE[distanceSubCarrierEx]==0){
                            distanceSubCarrierEx += 1;
                            continue;
                        }
                        else if(SUBCarrierTYPEResult.SUBCarrierTYPE[distanceSubCarrierEx]==1)
                        {
                            // Data values are consumed in order of subcarrier index, so the n-th
                            // type-1 position gets the n-th entry of EvmPerDataSubCarrier.
                            if (result.EvmPerDataSubCarrier.Count > indexData)
                            {
                                evmRefData.Add(new System.Windows.Point(subCarrier, result.EvmPerDataSubCarrier[indexData++]));
                            }
                        }
                        else if(SUBCarrierTYPEResult.SUBCarrierTYPE[distanceSubCarrierEx]==2 && result.EvmPerPilotSubCarrier.Count > indexPilot){
                            evmRefData.Add(new System.Windows.Point(subCarrier, result.EvmPerPilotSubCarrier[indexPilot++]));
                        }
                        // Advanced on every non-zero pass as well, so the index always equals
                        // subCarrier - xMin.
                        distanceSubCarrierEx += 1;
                    }

                    // Replace swaps in the whole point list, so no points from an earlier result
                    // remain.
                    trace.Replace(evmRefData);

                    // Runs after any axis reset, so the markers land at one and two thirds of the
                    // new span.
                    if (firstTraceUpdate)
                    {
                        SetDefaultMarkerPositions();
                        firstTraceUpdate = false;
                    }
                    // Clearing the flag makes a later change without a fresh type result drop the
                    // cache in UpdateTrace(WlanOfdmAdvancedSUBCarrierTYPEResult) and clear the
                    // trace.
                    wlanOfdmAdvancedEvmMeasurement.SUBCarrierTYPEAdvancedResultFlg = false;
                }
                else
                {
                    trace.Clear();
                }
            }
        }

        /// <summary>
        /// Builds the trace for every case other than TB PPDUs. It walks from xMin to xMax
        /// inclusive, keeps only subcarriers that WlanOfdmSubCarrier.IsValid accepts for the
        /// segment, and pairs each one with the next pilot or data EVM value according to
        /// IsPilotSubCarrier. A null result or zero subcarriers clears the trace.
        /// </summary>
        private void UpdateTrace(WlanOfdmAdvancedEvmResult result)
        {
            if (result != null && result.NumberOfSubCarriers > 0)
            {
			    bool restoreFullView = false;

			    // The axis reset works as in UpdateTraceAX_TB: a new count sets the limits to
			    // ±count/2 and undoes any zoom.
			    if (result.NumberOfSubCarriers != numberOfSubCarriers)
			    {
                    numberOfSubCarriers = result.NumberOfSubCarriers;
				    restoreFullView = true;
			    }

			    int xMax = numberOfSubCarriers / 2;
			    int xMin = -xMax;

			    if (restoreFullView)
			    {
				    if (IsZoomed)
				    {
					    RestoreFullView();
				    }

				    XMin = xMin;
				    XMax = xMax;
                    MinimumXValue = XMin;
                    MaximumXValue  = XMax;

				    ReSize();
			    }

                int indexData  = 0;
                int indexPilot = 0;

                var evmRefData = new System.Collections.Generic.List<Point>();

			    // Unlike the TB path, xMax itself is included: 64 subcarriers give the 65
			    // candidates -32..32, which IsValid then filters.
			    for (int subCarrier = xMin; subCarrier <= xMax; subCarrier++)
			    {
				    if (WlanOfdmSubCarrier.IsValid(subCarrier, wlanOfdmAdvancedEvmMeasurement.Segment))
				    {
					    // Pilot and data values are consumed independently in ascending index
					    // order. If a list runs short, the remaining positions of that kind are
					    // left out rather than reusing values.
					    if (IsPilotSubCarrier(subCarrier))
				        {
                            if (result.EvmPerPilotSubCarrier.Count > indexPilot)
                            {
                                evmRefData.Add(new System.Windows.Point(subCarrier, result.EvmPerPilotSubCarrier[indexPilot++]));
                            }
					    }
				        else
				        {
                            if (result.EvmPerDataSubCarrier.Count > indexData)
                            {
                                evmRefData.Add(new System.Windows.Point(subCarrier, result.EvmPerDataSubCarrier[indexData++]));
                            }
				        }
				    }
			    }

			    // The trace is replaced even when no point was added, which leaves it empty.
			    trace.Replace(evmRefData);

			    if (firstTraceUpdate)
			    {
                    SetDefaultMarkerPositions();
				    firstTraceUpdate = false;
			    }

			    // Cleared here as well, so a later TB update only uses a type list delivered after
			    // this call.
			    wlanOfdmAdvancedEvmMeasurement.SUBCarrierTYPEAdvancedResultFlg = false;
		    }
		    else
		    {
			    trace.Clear();
		    }
	    }

        /// <summary>
        /// Classifies a signed subcarrier index with the pilot table for the segment's standard and
        /// channel width. Standards other than 11n, 11ac, 11ax and 11be always return false, so all
        /// their subcarriers are plotted as data.
        /// </summary>
        private bool IsPilotSubCarrier(int subCarrier)
        {
            if ((wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AC) ||
                (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_N))
            {
                // Widest widths are tested first. Is160MHzChannel and Is80MHzChannel return false
                // for 11n, so 11n always reaches the 40 MHz and 20 MHz checks.
                if (Is160MHzChannel())
                {
                    return Is160MHzChannelPilotSubCarrier(subCarrier);
                }

                if (Is80MHzChannel())
                {
                    return Is80MHzChannelPilotSubCarrier(subCarrier);
                }

                // The duplex test must come before the 40 MHz test: for 11n, Is40MHzChannel is
                // true for any PPDU type other than 20 MHz, which would otherwise pick the plain
                // 40 MHz table for duplex PPDUs.
                if (Is40MHzDuplexChannel())
                {
                    return Is40MHzDuplexPilotSubCarrier(subCarrier);
                }

                if (Is40MHzChannel())
                {
                    return Is40MHzChannelPilotSubCarrier(subCarrier);
                }

                // Any width not matched above, including unknown PPDU types, falls back to the 20
                // MHz table.
                return Is20MHzChannelPilotSubCarrier(subCarrier);
            }
            else if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AX)
            {
                if (Is160MHzChannel())
                {
                    return Is160MHzChannelPilotSubCarrier_11ax(subCarrier);
                }

                if (Is80MHzChannel())
                {
                    return Is80MHzChannelPilotSubCarrier_11ax(subCarrier);
                }

                if (Is40MHzChannel())
                {
                    return Is40MHzChannelPilotSubCarrier_11ax(subCarrier);
                }

			    return Is20MHzChannelPilotSubCarrier_11ax(subCarrier);
            }
            else if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_BE)
            {
                // Only 11be has a 320 MHz case; for 11ax the 160 MHz check comes first.
                if (Is320MHzChannel())
                {
                    return Is320MHzChannelPilotSubCarrier_11be(subCarrier);
                }
                if (Is160MHzChannel())
				{
                    return Is160MHzChannelPilotSubCarrier_11be(subCarrier);
                }

                if (Is80MHzChannel())
                {
                    return Is80MHzChannelPilotSubCarrier_11be(subCarrier);
                }

                if (Is40MHzChannel())
                {
                    return Is40MHzChannelPilotSubCarrier_11be(subCarrier);
			    }

			    return Is20MHzChannelPilotSubCarrier_11be(subCarrier);
			}
            // Reached only for standards not handled above.
            return false;
        }

        /// <summary>
        /// Each width check first compares the standard, then casts the segment to the
        /// configuration interface of that standard and compares its PPDU type field.
        /// </summary>
        private bool Is40MHzChannel()
        {
            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_N)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211nConfig;
                // For 11n this is true for every PPDU type except 20 MHz, duplex included, which
                // is why IsPilotSubCarrier tests duplex first.
                return wlanConfig.nPpduType != Wlan80211nPpduType.Ppdu20MHz;
            }

            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AC)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211acConfig;
                return wlanConfig.acPpduType == Wlan80211acPpduType.Ppdu40MHz;
            }

            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AX)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211axConfig;
                return wlanConfig.axPpduType == Wlan80211axPpduType.Ppdu40MHz;
            }

            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_BE)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211beConfig;
                return wlanConfig.bePpduType == Wlan80211bePpduType.Ppdu40MHz;
            }

            return false;
        }

        /// <summary>
        /// Only 11n has a duplex PPDU type here; every other standard returns false.
        /// </summary>
        private bool Is40MHzDuplexChannel()
        {
            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_N)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211nConfig;
                return wlanConfig.nPpduType == Wlan80211nPpduType.Ppdu40MHzDuplex;
            }

            return false;
        }

        /// <summary>
        /// Not checked for 11n, so an 11n segment never counts as 80 MHz.
        /// </summary>
        private bool Is80MHzChannel()
        {
            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AC)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211acConfig;
                return wlanConfig.acPpduType == Wlan80211acPpduType.Ppdu80MHz;
            }

            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AX)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211axConfig;
                return wlanConfig.axPpduType == Wlan80211axPpduType.Ppdu80MHz;
            }

            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_BE)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211beConfig;
                return wlanConfig.bePpduType == Wlan80211bePpduType.Ppdu80MHz;
            }

            return false;
        }

        /// <summary>
        /// Covers 11ac, 11ax and 11be; any other standard returns false.
        /// </summary>
        private bool Is160MHzChannel()
        {
            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AC)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211acConfig;
                return wlanConfig.acPpduType == Wlan80211acPpduType.Ppdu160MHz;
            }
            else if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_AX)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211axConfig;
                return wlanConfig.axPpduType == Wlan80211axPpduType.Ppdu160MHz;
            }
            else if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_BE)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211beConfig;
                return wlanConfig.bePpduType == Wlan80211bePpduType.Ppdu160MHz;
            }

            return false;
        }

        /// <summary>
        /// True only for an 11be segment whose PPDU type is 320 MHz.
        /// </summary>
        private bool Is320MHzChannel()
        {
            if (wlanOfdmAdvancedEvmMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_BE)
            {
                var wlanConfig = wlanOfdmAdvancedEvmMeasurement.Segment as IWlan80211beConfig;
                return wlanConfig.bePpduType == Wlan80211bePpduType.Ppdu320MHz;
            }

            return false;
        }
    }
}
