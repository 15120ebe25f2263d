#region Using Directives

using System;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Diagnostics.CodeAnalysis;

#endregion

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
  /// <summary>
  /// Controls how measurement results are read from the MT8870x.
  /// </summary>
  public class ResultControl : IDisposable
	{
		#region Data

		private CaptureConfig captureConfig;
		private CaptureControl captureControl;
		private CaptureInfoExtended captureInfo;
		private int selectedPacketIndex;

		#endregion

		#region Events
		// Initialised with an empty handler so raising it never needs a null check
		public event EventHandler PacketMeasurementsReadComplete = delegate { };
        #endregion
        #region Properties

        public int SelectedPacketIndex
		{
			get { return this.selectedPacketIndex; }
		}

		#endregion

		#region Initialisation


		/// <summary>
		/// Creates a result control for the results of completed measurements.
		/// </summary>
		/// <param name="captureConfig">
		/// This is the capture config that is being used to acquire the measurements.
		/// </param>
		/// <param name="captureControl">
		/// This is the capture control that controls the capturing
		/// of packets and measurements.
		/// </param>
		internal ResultControl(CaptureConfig captureConfig, CaptureControl captureControl)
		{
			this.captureConfig = captureConfig;

			this.captureControl = captureControl;
			// The subscription keeps this object reachable from captureControl until Dispose
			// removes it.
			this.captureControl.CaptureComplete += MeasurementsCompleteHandler;

			ResetSelectedPacketIndex();
		}
		#endregion
	
		#region LoadPacketResultsFrom

		/// <summary>
		/// Load the packet level results for
		/// the given segment index and packet index.
		/// </summary>
		/// <param name="segmentIndex">
		/// The 1 base segment number to load the
		/// packet level measurements for.
		/// </param>
		/// <param name="packetIndex">
		/// The 0 based packet number of the packet to load
		/// the packet level measurements for.
		/// </param>
		/// <exception cref="MeasurementErrorException">
		/// There were one or more exceptions raised
		/// when reading the measurements.  Check the
		/// exceptions inside of the captureControl.resultExceptions list.
		/// </exception>
		public void LoadPacketResultsFrom(int segmentIndex, int packetIndex)
		{
			LoadSegmentPacketResults(segmentIndex, packetIndex);

			this.selectedPacketIndex = packetIndex;
			// This is reached only when the load did not throw; after a failed read the selected
			// index keeps its previous value and no event is raised.
			this.PacketMeasurementsReadComplete(this, EventArgs.Empty);
		}
		#endregion

		#region LoadSegmentSummaryResultsFrom
		/// <summary>
		/// Load the summary level results that apply to the entire segment.
		/// This method resets the selected packet index
		/// to the first packet.
		/// </summary>
		/// <param name="segmentIndex">
		/// The 1 base segment number to load the segment level measurements for.
		/// </param>
		/// <exception cref="MeasurementErrorException">
		/// There were one or more exceptions raised
		/// when reading the measurements.  Check the
		/// exceptions inside of the captureControl.resultExceptions list.
		/// </exception>
		public void LoadSegmentSummaryResultsFrom(int segmentIndex)
		{
			// And read only one segment at the specific index
			LoadSegmentSummaryResults(segmentIndex);
		}
		#endregion

		#region MeasurementsCompleteHandler
		private void MeasurementsCompleteHandler(object sender, CaptureCompleteEventArgs e)
		{
			// captureInfo is assigned only here, so the Load methods and IsSegmentStatusOk need a
			// capture to have completed first.
			this.captureInfo = captureControl.CaptureInfo;

			if (e.MeasurementResultsAvailable)
			{
				LoadAllSummaryResults();
			}
		}
		#endregion

		#region LoadAllSummaryResults
		/// <summary>
		/// Load the summary level results that apply to entire segment.
		/// This method loads the results for all the segments.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification="Trap all exceptions until we have dedicated exception objects for each type of error.")]
		private void LoadAllSummaryResults()
		{
			// The index is reset first, so auto-identify reads use packet 0 for every segment.
			ResetSelectedPacketIndex();

			// Step through all the segment summary information
			// and load in the measurements and summary annotations.
			foreach (SegmentInfo segmentInfo in captureInfo.SegmentInfo)
			{
				// SegmentInfo.Index is 1-based and Segments is indexed from 0, so Index 1 maps to
				// Segments[0].
				CaptureSegment segment = captureConfig.Segments[segmentInfo.Index-1];
				try
				{
					// An auto-identify failure is recorded and the summary reads still go ahead
					// for this segment.
					segment.ReadAutoIdentifySettings(segment.SegmentNumber, selectedPacketIndex);
				}
				catch (Exception ex)
				{
					captureControl.AddResultException(ex);
				}

				if (IsSegmentStatusOk(segmentInfo))
				{
					foreach (ISegmentMeasurement measurement in segment.Measurements)
					{
						// The bulk load skips measurements whose Enabled flag has changed, but the
						// single-segment loads check only Enabled.
						if ((measurement.Enabled) && (!measurement.EnabledChanged))
						{
							try
							{
								measurement.ReadSummaryResults();
							}
							catch (Exception ex)
							{
								captureControl.AddResultException(ex);
							}
						}
					}
				}

			}

			// The throw comes only after every segment has been tried, so one failed read does not
			// stop the others; the individual errors stay with captureControl.
			if (captureControl.ResultExceptionCount > 0)
				throw new MeasurementErrorException();
		}
		#endregion

		#region LoadSegmentPacketResults
		/// <summary>
		/// Load the packet level results that apply to entire segment.
		/// This method loads the results for the given segment and packet index.
		/// </summary>
		/// <param name="segmentIndex">
		/// The 1 base segment number to load the packet level measurements for.
		/// </param>
		/// <param name="packetIndex">
		/// The 0 based packet number of the packet to load
		/// the packet level measurements for.
		/// </param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
		private void LoadSegmentPacketResults(int segmentIndex,
			int packetIndex)
		{
			// get the capture segment that is at the 1 base segment index.
			CaptureSegment captureSegment = captureConfig.GetSegment(segmentIndex);

			// A disabled segment is skipped entirely: nothing is read and nothing is thrown.
			if (captureSegment.Enabled == true)
			{
				// Update the segment auto-identified settings that are saved in the XML.
				try
				{
					captureSegment.ReadAutoIdentifySettings(segmentIndex, packetIndex);
				}
				catch (Exception ex)
				{
					captureControl.AddResultException(ex);
				}

				// When the signal was not found, no packet measurements are read for this segment.
				if (!IsSegmentStatusOk(segmentIndex))
					return;

				// Then update all the measurements for this segment and packet index.
				foreach (ISegmentMeasurement measurement in captureSegment.Measurements)
				{
					if (measurement.Enabled)
					{
						try
						{
							measurement.ReadPacketResult(packetIndex);
						}
						catch (Exception ex)
						{
							captureControl.AddResultException(ex);
						}
					}
				}

				if (captureControl.ResultExceptionCount > 0)
					throw new MeasurementErrorException();
			}
		}
		#endregion

		#region LoadSegmentSummaryResults
		/// <summary>
		/// Load the summary level results that apply to single segment at the 1 based indexOfSegment.
		/// This method resets the selected packet index
		/// to the first packet.
		/// </summary>
		/// <param name="segmentIndex">
		/// The 1 base segment number to load the segment level measurements for.
		/// </param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
			Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
		private void LoadSegmentSummaryResults(int segmentIndex)
		{
			// get the capture segment that is at the 1 base segment index.
			CaptureSegment captureSegment = captureConfig.GetSegment(segmentIndex);

			// reset the selectedPacketIndex
			// back to the first packet.
			ResetSelectedPacketIndex();

			if (captureSegment.Enabled == true)
			{
				// Update the segment auto-identified settings that are saved in the XML.
				try
				{
					// selectedPacketIndex was reset to 0 just above, so auto-identify always reads
					// the first packet here.
					captureSegment.ReadAutoIdentifySettings(segmentIndex, selectedPacketIndex);
				}
				catch (Exception ex)
				{
					captureControl.AddResultException(ex);
				}

				if (!IsSegmentStatusOk(segmentIndex))
					return;

				// Then update all the summary measurements for this segment.
				foreach (ISegmentMeasurement measurement in captureSegment.Measurements)
				{
					if (measurement.Enabled)
					{
						try
						{
							measurement.ReadSummaryResults();
						}
						catch (Exception ex)
						{
							captureControl.AddResultException(ex);
						}
					}
				}

				if (captureControl.ResultExceptionCount > 0)
					throw new MeasurementErrorException();
			}
		}
		#endregion

		#region IsSegmentStatusOk
		/// <summary>
		/// Checks the status of the given segment.  If successful returns true, otherwise false.
		/// </summary>
		/// <param name="indexOfSegmentToCheck">
		/// the 1-based index of the segment to check the status of
		/// </param>
		/// <returns>
		/// True if the status of the indicated (1-based) segment was successful, otherwise false.
		/// </returns>
		private bool IsSegmentStatusOk(int indexOfSegmentToCheck)
		{
			// assume this segment is OK.
			bool result = true;

			// loop for each segment looking for the one I am looking for.
			foreach (SegmentInfo segmentInfo in captureInfo.SegmentInfo)
			{
				// When the index of the segment matches the one I am looking for, check it.
				if (segmentInfo.Index == indexOfSegmentToCheck)
				{
					// A segment missing from captureInfo is treated as OK, because result starts
					// as true.
					result = IsSegmentStatusOk(segmentInfo);
					break;
				}
			}
			return result;
		}
		#endregion

		#region IsSegmentStatusOk
		/// <summary>
		/// Determines whether or not the make measurements for the given
		/// segment was successful or not.  If successful retuns true, otherwise false.
		/// </summary>
		/// <param name="segmentToCheck"></param>
		/// <returns>True if the segment listed was successful, otherwise false.</returns>
		private bool IsSegmentStatusOk(SegmentInfo segmentToCheck)
		{
			// Only SignalNotFound counts as a failure; every other status lets the reads proceed.
			if (segmentToCheck.Status == MeasError.SignalNotFound)
				return false;
		  
			return true;
		}
		#endregion

		#region ResetSelectedPacketIndex
		private void ResetSelectedPacketIndex()
		{
			this.selectedPacketIndex = 0;
		}
    #endregion

    #region Dispose

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      // Only the event subscription is released; with disposing false there is nothing to clean
      // up.
      if (disposing)
      {
        // don't care to listen to measurements anymore.
        this.captureControl.CaptureComplete -= MeasurementsCompleteHandler;
      }
    }
    #endregion

  }
}
