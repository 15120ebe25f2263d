namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Text;
	using System.Windows;
	using System.Windows.Threading;
	using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
	using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
	using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	/// BLE In Band Emissions summary and packets results.
	/// </summary>
	public class BleInBandEmissionsMeas : BaseSegmentMeasurement
	{
		private BleInBandEmissionsMeasurement inBandEmissionsMeasurement;
		private Dispatcher dispatcher;
		private bool disposed;

		/// <summary>
		/// Initializes a new instance of the BleInBandEmissionsMeas class.
		/// </summary>
		/// <param name="inBandEmissionsMeasurement">The BLE In Band Emissions measurement object.</param>
		public BleInBandEmissionsMeas(BleInBandEmissionsMeasurement inBandEmissionsMeasurement)
		: base("BLE In Band Emissions", inBandEmissionsMeasurement)
		{
			this.inBandEmissionsMeasurement = inBandEmissionsMeasurement;
			this.HasLimits = true;
			this.LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => { this.OpenConfigureLimitsWindow(); });
			// Toggling Enabled rebuilds the rows, clearing them when disabled and filling them
			// when enabled.
			this.PropertyChanged += this.ViewerPropertyChanged;
			// The dispatcher is captured on the constructing thread, so UpdateNumericResults can
			// later move the row rebuild back onto it from another thread.
			this.dispatcher = Dispatcher.CurrentDispatcher;

			// Rows are built at once, so the view has content before the first measurement update.
			this.UpdateResults();
		}

		/// <summary>
		/// Clean up.
		/// </summary>
		/// <param name="disposing">True if the called from Dispose method, false if called from the destructor method.</param>
		protected override void Dispose(bool disposing)
		{
			// The disposed flag makes a second Dispose a no-op, so the handler is removed and the
			// base disposed only once.
			if (!this.disposed)
			{
				// The handler is detached before the base is disposed, so a late Enabled change
				// does not rebuild rows on a disposed object.
				this.PropertyChanged -= this.ViewerPropertyChanged;

				base.Dispose(disposing);

				this.disposed = true;
			}
		}

		/// <summary>
		/// Update the numeric results in the data set.
		/// </summary>
		protected override void UpdateNumericResults()
		{
			// Priority Send runs the rebuild on the captured dispatcher ahead of queued work and
			// blocks this thread until it finishes, so the rows are replaced before the base class
			// goes on.
			this.dispatcher.Invoke(DispatcherPriority.Send, (Action)(() =>
			{
				this.UpdateResults();
			}));

			base.UpdateNumericResults();
		}

		/// <summary>
		/// Get the packet type from the capture segment.
		/// </summary>
		/// <param name="segment">Base segment that contains captured packets type data.</param>
		/// <returns>Returns the BLE packet type.</returns>
		private static BlePacketType GetPacketType(CaptureSegment segment)
		{
			// The segment for BLE-AutoIdentify will not have packet type
			if (segment is BleSegment)
			{
				// Any segment that is not a BleSegment is taken to be a
				// BluetoothAutoIdentifySegment; another segment type would fail on the cast.
				return (segment as BleSegment).PacketType;
			}
			else
			{
				return (segment as BluetoothAutoIdentifySegment).BlePacketType;
			}
		}

		/// <summary>
		/// React to the view model property changing.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">Property changed event arguments.</param>
		private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Enabled")
			{
				this.UpdateResults();
			}
		}

		/// <summary>
		/// Clears numeric results and add new ones.
		/// </summary>
		private void UpdateResults()
		{
			// Existing rows are always cleared first, so repeated calls do not add duplicates;
			// when disabled, the list stays empty.
			this.ClearNumericResults();
			if (this.Enabled)
			{
				this.AddResults();
			}
		}

		/// <summary>
		/// Adds summary or packet results.
		/// </summary>
		private void AddResults()
		{
			// With no measurement or no result yet, placeholder rows are shown instead.
			if (this.inBandEmissionsMeasurement != null && this.inBandEmissionsMeasurement.BleInBandEmissionsResult != null)
			{
				// Packet index 0 selects the summary result; any other index is read as a single
				// packet result. The same result object is then cast to the matching type, so it
				// must really be of that type or the rows read through a null reference.
				if (this.inBandEmissionsMeasurement.BleInBandEmissionsResult.PacketIndex == 0)
				{
					this.AddSummaryResults();
				}
				else
				{
					this.AddPacketResults();
				}
			}
			else
			{
				this.AddEmptyResults();
			}
		}

		/// <summary>
		/// Adds summary results.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Repetition of code.")]
		private void AddSummaryResults()
		{
			// The limit and pass readers are delegates, so they read this summary object and the
			// limit settings each time the row is shown, not once here.
			BleInBandEmissionsSummaryResult summaryResult = this.inBandEmissionsMeasurement.BleInBandEmissionsResult as BleInBandEmissionsSummaryResult;
			BlePacketType packetType = GetPacketType(this.inBandEmissionsMeasurement.Segment);

			// For 2 Mbps the rows run from -8 to +8 MHz. Offsets ±4, ±5 and ±6 to ±8 each use
			// their own limit, and -3, -2, +2 and +3 get no limit or pass column. For other packet
			// types the rows run from -5 to +5 MHz, with ±2 on one limit and ±3 to ±5 on another.
			if (packetType == BlePacketType.B2LE)
			{
				// Add the channels below 0 (negative infinity to -3 MHz)
				this.Add(this.CreateTxFrequencyPowerResult(-8, () => { return summaryResult.PowerChannelNeg8; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg8; }));
				this.Add(this.CreateTxFrequencyPowerResult(-7, () => { return summaryResult.PowerChannelNeg7; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg7; }));
				this.Add(this.CreateTxFrequencyPowerResult(-6, () => { return summaryResult.PowerChannelNeg6; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg6; }));
				this.Add(this.CreateTxFrequencyPowerResult(-5, () => { return summaryResult.PowerChannelNeg5; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel5UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg5; }));
				this.Add(this.CreateTxFrequencyPowerResult(-4, () => { return summaryResult.PowerChannelNeg4; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel4UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg4; }));
				this.Add(this.CreateTxFrequencyPowerResult(-3, () => { return summaryResult.PowerChannelNeg3; }));
				this.Add(this.CreateTxFrequencyPowerResult(-2, () => { return summaryResult.PowerChannelNeg2; }));
			}
			else
			{
				// Add the channels below 0 (negative infinity to -3 MHz)
				this.Add(this.CreateTxFrequencyPowerResult(-5, () => { return summaryResult.PowerChannelNeg5; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg5; }));
				this.Add(this.CreateTxFrequencyPowerResult(-4, () => { return summaryResult.PowerChannelNeg4; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg4; }));
				this.Add(this.CreateTxFrequencyPowerResult(-3, () => { return summaryResult.PowerChannelNeg3; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg3; }));
				this.Add(this.CreateTxFrequencyPowerResult(-2, () => { return summaryResult.PowerChannelNeg2; }, () => { return this.inBandEmissionsMeasurement.PowerChannel2UpperLimit.Value; }, () => { return summaryResult.ResultChannelNeg2; }));
			}

			// The centre offsets -1, 0 and +1 never carry a limit, so they only show power.
			this.Add(this.CreateTxFrequencyPowerResult(-1, () => { return summaryResult.PowerChannelNeg1; }));
			this.Add(this.CreateTxFrequencyPowerResult(0, () => { return summaryResult.PowerChannel0; }));
			this.Add(this.CreateTxFrequencyPowerResult(1, () => { return summaryResult.PowerChannelPos1; }));

			if (packetType == BlePacketType.B2LE)
			{
				// Add the channels above 0 (3 MHz to positive infinity)
				this.Add(this.CreateTxFrequencyPowerResult(2, () => { return summaryResult.PowerChannelPos2; }));
				this.Add(this.CreateTxFrequencyPowerResult(3, () => { return summaryResult.PowerChannelPos3; }));
				this.Add(this.CreateTxFrequencyPowerResult(4, () => { return summaryResult.PowerChannelPos4; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel4UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos4; }));
				this.Add(this.CreateTxFrequencyPowerResult(5, () => { return summaryResult.PowerChannelPos5; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel5UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos5; }));
				this.Add(this.CreateTxFrequencyPowerResult(6, () => { return summaryResult.PowerChannelPos6; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos6; }));
				this.Add(this.CreateTxFrequencyPowerResult(7, () => { return summaryResult.PowerChannelPos7; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos7; }));
				this.Add(this.CreateTxFrequencyPowerResult(8, () => { return summaryResult.PowerChannelPos8; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos8; }));
			}
			else
			{
				// Add the channels above 0 (3 MHz to positive infinity)
				this.Add(this.CreateTxFrequencyPowerResult(2, () => { return summaryResult.PowerChannelPos2; }, () => { return this.inBandEmissionsMeasurement.PowerChannel2UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos2; }));
				this.Add(this.CreateTxFrequencyPowerResult(3, () => { return summaryResult.PowerChannelPos3; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos3; }));
				this.Add(this.CreateTxFrequencyPowerResult(4, () => { return summaryResult.PowerChannelPos4; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos4; }));
				this.Add(this.CreateTxFrequencyPowerResult(5, () => { return summaryResult.PowerChannelPos5; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return summaryResult.ResultChannelPos5; }));
			}

			// The overall verdict is shown only when the 0 MHz power is a number; a NaN there
			// hides the verdict while the per-offset rows are still added.
			var channelZeroFailure = !double.IsNaN(summaryResult.PowerChannel0);
			this.Add(this.CreateOverallResult(() => { return summaryResult.Result; }, channelZeroFailure));
		}

		/// <summary>
		/// Adds packet results.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Repetition of code.")]
		private void AddPacketResults()
		{
			// The limit and pass readers are delegates, so they read this packet object and the
			// limit settings each time the row is shown, not once here.
			BleInBandEmissionsPacketResult packetResult = this.inBandEmissionsMeasurement.BleInBandEmissionsResult as BleInBandEmissionsPacketResult;
			BlePacketType packetType = GetPacketType(this.inBandEmissionsMeasurement.Segment);

			// Same layout as the summary: 2 Mbps gives -8 to +8 MHz with limits only at ±4 and
			// beyond, other packet types give -5 to +5 MHz with limits at ±2 and beyond.
			if (packetType == BlePacketType.B2LE)
			{
				// Add the channels below 0 (negative infinity to -3 MHz)
				this.Add(this.CreateTxFrequencyPowerResult(-8, () => { return packetResult.PowerChannelNeg8; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg8; }));
				this.Add(this.CreateTxFrequencyPowerResult(-7, () => { return packetResult.PowerChannelNeg7; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg7; }));
				this.Add(this.CreateTxFrequencyPowerResult(-6, () => { return packetResult.PowerChannelNeg6; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg6; }));
				this.Add(this.CreateTxFrequencyPowerResult(-5, () => { return packetResult.PowerChannelNeg5; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel5UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg5; }));
				this.Add(this.CreateTxFrequencyPowerResult(-4, () => { return packetResult.PowerChannelNeg4; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel4UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg4; }));
				this.Add(this.CreateTxFrequencyPowerResult(-3, () => { return packetResult.PowerChannelNeg3; }));
				this.Add(this.CreateTxFrequencyPowerResult(-2, () => { return packetResult.PowerChannelNeg2; }));
			}
			else
			{
				// Add the channels below 0 (negative infinity to -3 MHz)
				this.Add(this.CreateTxFrequencyPowerResult(-5, () => { return packetResult.PowerChannelNeg5; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg5; }));
				this.Add(this.CreateTxFrequencyPowerResult(-4, () => { return packetResult.PowerChannelNeg4; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg4; }));
				this.Add(this.CreateTxFrequencyPowerResult(-3, () => { return packetResult.PowerChannelNeg3; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg3; }));
				this.Add(this.CreateTxFrequencyPowerResult(-2, () => { return packetResult.PowerChannelNeg2; }, () => { return this.inBandEmissionsMeasurement.PowerChannel2UpperLimit.Value; }, () => { return packetResult.ResultChannelNeg2; }));
			}

			this.Add(this.CreateTxFrequencyPowerResult(-1, () => { return packetResult.PowerChannelNeg1; }));
			this.Add(this.CreateTxFrequencyPowerResult(0, () => { return packetResult.PowerChannel0; }));
			this.Add(this.CreateTxFrequencyPowerResult(1, () => { return packetResult.PowerChannelPos1; }));

			if (packetType == BlePacketType.B2LE)
			{
				// Add the channels above 0 (3 MHz to positive infinity)
				this.Add(this.CreateTxFrequencyPowerResult(2, () => { return packetResult.PowerChannelPos2; }));
				this.Add(this.CreateTxFrequencyPowerResult(3, () => { return packetResult.PowerChannelPos3; }));
				this.Add(this.CreateTxFrequencyPowerResult(4, () => { return packetResult.PowerChannelPos4; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel4UpperLimit.Value; }, () => { return packetResult.ResultChannelPos4; }));
				this.Add(this.CreateTxFrequencyPowerResult(5, () => { return packetResult.PowerChannelPos5; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel5UpperLimit.Value; }, () => { return packetResult.ResultChannelPos5; }));
				this.Add(this.CreateTxFrequencyPowerResult(6, () => { return packetResult.PowerChannelPos6; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return packetResult.ResultChannelPos6; }));
				this.Add(this.CreateTxFrequencyPowerResult(7, () => { return packetResult.PowerChannelPos7; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return packetResult.ResultChannelPos7; }));
				this.Add(this.CreateTxFrequencyPowerResult(8, () => { return packetResult.PowerChannelPos8; }, () => { return this.inBandEmissionsMeasurement.Power2MbpsChannel678UpperLimit.Value; }, () => { return packetResult.ResultChannelPos8; }));
			}
			else
			{
				// Add the channels above 0 (3 MHz to positive infinity)
				this.Add(this.CreateTxFrequencyPowerResult(2, () => { return packetResult.PowerChannelPos2; }, () => { return this.inBandEmissionsMeasurement.PowerChannel2UpperLimit.Value; }, () => { return packetResult.ResultChannelPos2; }));
				this.Add(this.CreateTxFrequencyPowerResult(3, () => { return packetResult.PowerChannelPos3; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return packetResult.ResultChannelPos3; }));
				this.Add(this.CreateTxFrequencyPowerResult(4, () => { return packetResult.PowerChannelPos4; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return packetResult.ResultChannelPos4; }));
				this.Add(this.CreateTxFrequencyPowerResult(5, () => { return packetResult.PowerChannelPos5; }, () => { return this.inBandEmissionsMeasurement.PowerChannel345UpperLimit.Value; }, () => { return packetResult.ResultChannelPos5; }));
			}

			// The overall verdict is shown only when the 0 MHz power is a number; a NaN there
			// hides the verdict while the per-offset rows are still added.
			var channelZeroFailure = !double.IsNaN(packetResult.PowerChannel0);
			this.Add(this.CreateOverallResult(() => { return packetResult.Result; }, channelZeroFailure));
		}

		/// <summary>
		/// Adds empty results.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Repetition of code.")]
		private void AddEmptyResults()
		{
			// The placeholder rows always cover -5 to +5 MHz, the non-2 Mbps layout, because no
			// segment or packet type is read when there is no result.
			this.Add(this.CreateTxFrequencyPowerResult(-5, null));
			this.Add(this.CreateTxFrequencyPowerResult(-4, null));
			this.Add(this.CreateTxFrequencyPowerResult(-3, null));
			this.Add(this.CreateTxFrequencyPowerResult(-2, null));
			this.Add(this.CreateTxFrequencyPowerResult(-1, null));
			this.Add(this.CreateTxFrequencyPowerResult(0, null));
			this.Add(this.CreateTxFrequencyPowerResult(1, null));
			this.Add(this.CreateTxFrequencyPowerResult(2, null));
			this.Add(this.CreateTxFrequencyPowerResult(3, null));
			this.Add(this.CreateTxFrequencyPowerResult(4, null));
			this.Add(this.CreateTxFrequencyPowerResult(5, null));
			// With no result the verdict row is still shown, with a null reader.
			this.Add(this.CreateOverallResult(null, true));
		}

		/// <summary>
		/// Return a numeric result for a transmit frequency power measurement of the form "Tx Freq -1 MHz Power (dBm)"
		/// </summary>
		/// <param name="frequencyOffsetMHz">The frequency offset to display in the result name.</param>
		/// <param name="resultPropertyToRead">The method to use to read the power result value.</param>
		/// <param name="limitPropertyToRead">The method to use to read the power limit value.</param>
		/// <param name="limitPassPropertyToRead">The method to use to read the limit pass result.</param>
		/// <returns>The numeric result for a transmit frequency power measurement of the form "Tx Freq -1 MHz Power (dBm)".</returns>
		private BaseNumericResult CreateTxFrequencyPowerResult(int frequencyOffsetMHz, Func<double> resultPropertyToRead, Func<double> limitPropertyToRead, Func<bool> limitPassPropertyToRead)
		{
			var name = new StringBuilder("Tx Freq ");
			// Offset 0 is left out of the name. For example, -1 gives "Tx Freq -1 MHz Power (dBm)"
			// and 0 gives "Tx Freq Power (dBm)".
			if (frequencyOffsetMHz != 0)
			{
				name.Append(string.Format("{0:d} MHz ", frequencyOffsetMHz));
			}

			name.Append("Power (dBm)");

			// Values are shown with two decimals, for example -32.456 as "-32.46".
			return new BaseNumericResult(name.ToString(), resultPropertyToRead, 1, limitPropertyToRead, null, limitPassPropertyToRead, null, "{0:F2}");
		}

		/// <summary>
		/// Return a numeric result for a transmit frequency power measurement of the form "Tx Freq -1 MHz Power (dBm)"
		/// </summary>
		/// <param name="frequencyOffsetMHz">The frequency offset to display in the result name.</param>
		/// <param name="resultPropertyToRead">The method to read the power result value.</param>
		/// <returns>The numeric result for a transmit frequency power measurement of the form "Tx Freq -1 MHz Power (dBm)".</returns>
		private BaseNumericResult CreateTxFrequencyPowerResult(int frequencyOffsetMHz, Func<double> resultPropertyToRead)
		{
			// Passing null for the limit and pass readers gives a power-only row.
			return this.CreateTxFrequencyPowerResult(frequencyOffsetMHz, resultPropertyToRead, null, null);
		}

		/// <summary>
		/// Returns a numeric result for Overall Result.
		/// </summary>
		/// <param name="overallResult">The method to read the result value.</param>
		/// <param name="displayOverallResult">The flag to display the overall result.</param>
		/// <returns>A numeric result for Overall Result.</returns>
		private BaseNumericResult CreateOverallResult(Func<bool> overallResult, bool displayOverallResult)
		{
			return new BaseNumericResult("Overall result", overallResult, null, displayOverallResult);
		}

		/// <summary>
		/// Opens the Configure Limits dialog window.
		/// </summary>
		private void OpenConfigureLimitsWindow()
		{
			Window window = null;

			// Without the 2 Mbps option the flat limit list is edited. With it, a tree view model
			// is built from the in-band limit settings, and the long-range option is passed along
			// as well.
			if (!this.inBandEmissionsMeasurement.Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
			{
				window = new LimitConfigurationWindow(this.inBandEmissionsMeasurement.MeasurementLimits);
			}
			else
			{
				// Create new Limit view model for the in band emission window.
				Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.BleInBandEmissionsLTVM inBandLimitViewModel = new Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI.BleInBandEmissionsLTVM(this.inBandEmissionsMeasurement.InBandEmissionsLimitsConfig, this.inBandEmissionsMeasurement.Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn);
				window = new LimitConfigurationTreeWindow(inBandLimitViewModel);
			}

			this.OpenConfigurationDialog(window);
		}
	}
}
