/*
 * Gathers the per-packet Bluetooth result queries under one branch. The constructor builds one
 * query object per result kind, with this branch as parent, and each public method forwards its
 * segment and packet indices to the matching object. Scalar results come back through Query, and
 * some of those calls also take an extension code. Trace-style results come back through
 * QueryBinary. The small classes at the end bind each result type to its node token and a
 * descriptive name through the MeasurementResultQuery base, and this class keeps no other state.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Per-packet Bluetooth result queries under the "BT" node; every method takes a segment index
	/// and a packet index and sends a query to the instrument.
	/// </summary>
	public class BtPacketResultQueryGroup : RemoteCommandBranch
	{
		/// <summary>
		/// Queries answered through Query with just two indices: transmit power, modulation, ICFT
		/// and carrier drift.
		/// </summary>
		private BtPowerPacketResultQuery powerResultQuery;
		private BtModulationPacketResultQuery modulationResultQuery;
		private BtIcftPacketResultQuery icftResultQuery;
		private BtCarrierDriftPacketResultQuery carrierDriftResultQuery;

		/// <summary>
		/// EDR queries. Modulation and differential phase encoding also pass an extension code;
		/// relative power does not.
		/// </summary>
		private BtEdrRelativePowerPacketResultQuery edrRelativePowerResultQuery;
		private BtEdrModulationPacketResultQuery edrModulationResultQuery;
		private BtEdrDifferentialPhaseEncodingPacketResultQuery edrDifferentialPhaseEncodingResultQuery;

		/// <summary>
		/// Trace queries read through QueryBinary. The average and peak power burst profiles use
		/// separate query objects but share the BtPowerBurstProfileBinary result type.
		/// </summary>
		private BtPowerBurstProfileAverageBinaryQuery powerBirstAverageProfileQuery;
		private BtPowerBurstProfilePeakBinaryQuery powerBirstPeakProfileQuery;
		private BtEdrConstellationBinaryQuery edrConstellationQuery;
		private BtEdrDevmPerSymbolBinaryQuery edrDevmPerSymbolQuery;
		private BtEdrVectorDiagramBinaryQuery edrVectorDiagramQuery;
		private BtSpectralProfileBinaryQuery spectralProfileQuery;
		private BtFrequencyDeviationProfileBinaryQuery frequencyDeviationProfileQuery;
		private BtEyeDiagramBinaryQuery eyeDiagramQuery;

		/// <summary>
		/// Spectrum-related scalar queries. The bandwidth and frequency range queries always take
		/// an extension code supplied by the caller.
		/// </summary>
		private BtAdjacentChannelPowerPacketResultQuery adjacentChannelPowerResultQuery;
		private BtInBandSpuriousPacketResultQuery inBandSpuriousResultQuery;
		private BtBr20dBBandwidthPacketResultQuery spectrum20dBBandwidthResultQuery;
		private BtFrequencyRangePacketResultQuery frequencyRangePacketResultQuery;

		/// <summary>
		/// The queries are created once and shared; each public method forwards to its own query
		/// object.
		/// </summary>
		internal BtPacketResultQueryGroup (IRemoteCommandBranch remoteCommandBranchParent) :
																					base (remoteCommandBranchParent, "BT")
		{
			// Each constructor receives only this branch, so no query object depends on another
			// being built first.
			powerResultQuery = new BtPowerPacketResultQuery (this);
			modulationResultQuery = new BtModulationPacketResultQuery (this);
			icftResultQuery = new BtIcftPacketResultQuery (this);
			carrierDriftResultQuery = new BtCarrierDriftPacketResultQuery (this);

			edrRelativePowerResultQuery = new BtEdrRelativePowerPacketResultQuery (this);
			edrModulationResultQuery = new BtEdrModulationPacketResultQuery (this);
			edrDifferentialPhaseEncodingResultQuery = new BtEdrDifferentialPhaseEncodingPacketResultQuery (this);

			powerBirstAverageProfileQuery = new BtPowerBurstProfileAverageBinaryQuery (this);
			powerBirstPeakProfileQuery = new BtPowerBurstProfilePeakBinaryQuery (this);
			edrConstellationQuery = new BtEdrConstellationBinaryQuery (this);
			edrDevmPerSymbolQuery = new BtEdrDevmPerSymbolBinaryQuery (this);
			edrVectorDiagramQuery = new BtEdrVectorDiagramBinaryQuery (this);
			spectralProfileQuery = new BtSpectralProfileBinaryQuery (this);
			frequencyDeviationProfileQuery = new BtFrequencyDeviationProfileBinaryQuery (this);
			eyeDiagramQuery = new BtEyeDiagramBinaryQuery (this);

			adjacentChannelPowerResultQuery = new BtAdjacentChannelPowerPacketResultQuery (this);
			inBandSpuriousResultQuery = new BtInBandSpuriousPacketResultQuery (this);
			spectrum20dBBandwidthResultQuery = new BtBr20dBBandwidthPacketResultQuery (this);
			frequencyRangePacketResultQuery = new BtFrequencyRangePacketResultQuery (this);
		}

		/// <summary>
		/// Both indices go through unchanged, and no range check is done here.
		/// </summary>
		public BtTransmitPowerPacketResult TransmitPower (int segmentIndex, int packetIndex)
		{
			return powerResultQuery.Query (segmentIndex, packetIndex);
		}

		public BtModulationPacketResult Modulation (int segmentIndex, int packetIndex)
		{
			return modulationResultQuery.Query (segmentIndex, packetIndex);
		}

		public BtIcftPacketResult Icft (int segmentIndex, int packetIndex)
		{
			return icftResultQuery.Query (segmentIndex, packetIndex);
		}

		public BtCarrierDriftPacketResult CarrierDrift (int segmentIndex, int packetIndex)
		{
			return carrierDriftResultQuery.Query (segmentIndex, packetIndex);
		}

		public BtEdrRelativePowerPacketResult EdrRelativePower (int segmentIndex, int packetIndex)
		{
			return edrRelativePowerResultQuery.Query (segmentIndex, packetIndex);
		}

		/// <summary>
		/// This overload pins the extension code to 0 for the regular payload; use the
		/// three-argument overload to ask for another code.
		/// </summary>
		public BtEdrModulationPacketResult EdrModulation (int segmentIndex, int packetIndex)
		{
			// The named local records what 0 means. For example, EdrModulation(2, 5) becomes
			// Query(2, 5, 0).
			int regularPayloadCode = 0;
			return EdrModulation (segmentIndex, packetIndex, regularPayloadCode);
		}

		/// <summary>
		/// The three-argument form passes extensionCode straight through, so EdrModulation(2, 5, 0)
		/// and EdrModulation(2, 5) send the same query.
		/// </summary>
		public BtEdrModulationPacketResult EdrModulation (int segmentIndex, int packetIndex, int extensionCode)
		{
			return edrModulationResultQuery.Query (segmentIndex, packetIndex, extensionCode);
		}

		/// <summary>
		/// There is no overload that takes an extension code here; it is always sent as 0.
		/// </summary>
		public BtEdrDifferentialPhaseEncodingPacketResult EdrDifferentialPhaseEncoding (int segmentIndex, int packetIndex)
		{
      // For example, EdrDifferentialPhaseEncoding(1, 3) ends up as Query(1, 3, 0).
      int regularPayloadCode = 0;
			return edrDifferentialPhaseEncodingResultQuery.Query (segmentIndex, packetIndex, regularPayloadCode);
		}

		/// <summary>
		/// Binary trace queries return the whole trace in one call through QueryBinary rather than
		/// Query.
		/// </summary>
		public BtPowerBurstProfileBinary PeakPowerBurstProfile (int segmentIndex, int packetIndex)
		{
			// Peak and average profiles use distinct query objects but return the same type.
			// Swapping powerBirstPeakProfileQuery and powerBirstAverageProfileQuery would still
			// compile and would quietly return the other profile.
			return powerBirstPeakProfileQuery.QueryBinary (segmentIndex, packetIndex);
		}

		public BtPowerBurstProfileBinary AveragePowerBurstProfile (int segmentIndex, int packetIndex)
		{
			return powerBirstAverageProfileQuery.QueryBinary (segmentIndex, packetIndex);
		}

		/// <summary>
		/// The EDR traces (constellation, DEVM per symbol and vector diagram) each come back as
		/// their own binary type.
		/// </summary>
		public BtEdrConstellationBinary EdrConstellation (int segmentIndex, int packetIndex)
		{
			return edrConstellationQuery.QueryBinary (segmentIndex, packetIndex);
		}

		public BtEdrDevmPerSymbolBinary EdrDevmPerSymbol (int segmentIndex, int packetIndex)
		{
			return edrDevmPerSymbolQuery.QueryBinary (segmentIndex, packetIndex);
		}

		public BtEdrVectorDiagramBinary EdrVectorDiagram (int segmentIndex, int packetIndex)
		{
			return edrVectorDiagramQuery.QueryBinary (segmentIndex, packetIndex);
		}

		/// <summary>
		/// Spectral profile, frequency deviation profile and eye diagram follow the same
		/// QueryBinary pattern with two indices.
		/// </summary>
		public BtSpectralProfileBinary SpectralProfile (int segmentIndex, int packetIndex)
		{
			return spectralProfileQuery.QueryBinary (segmentIndex, packetIndex);
		}

		public BtFrequencyDeviationProfileBinary FrequencyDeviationProfile (int segmentIndex, int packetIndex)
		{
			return frequencyDeviationProfileQuery.QueryBinary (segmentIndex, packetIndex);
		}

		public BtEyeDiagramBinary EyeDiagram (int segmentIndex, int packetIndex)
		{
			return eyeDiagramQuery.QueryBinary (segmentIndex, packetIndex);
		}

		/// <summary>
		/// Adjacent channel power and in-band spurious use Query with two indices and no extension
		/// code.
		/// </summary>
		public BtAdjacentChannelPowerPacketResult AdjacentChannelPower (int segmentIndex, int packetIndex)
		{
			return adjacentChannelPowerResultQuery.Query (segmentIndex, packetIndex);
		}

		public BtInBandSpuriousPacketResult InBandSpurious (int segmentIndex, int packetIndex)
		{
			return inBandSpuriousResultQuery.Query (segmentIndex, packetIndex);
		}

		/// <summary>
		/// Unlike most methods here, the extension code has no default and the caller must always
		/// supply it.
		/// </summary>
		public BtBr20dBBandwidthPacketResult Spectrum20dBBandwidth (int segmentIndex, int packetIndex, int extensionCode)
		{
			// For example, Spectrum20dBBandwidth(0, 4, 1) sends Query(0, 4, 1), with no
			// substitution of the code.
			return spectrum20dBBandwidthResultQuery.Query (segmentIndex, packetIndex, extensionCode);
		}

		/// <summary>
		/// As with Spectrum20dBBandwidth, the extension code is required and goes to the query as
		/// given.
		/// </summary>
		public BtFrequencyRangePacketResult FrequencyRange (int segmentIndex, int packetIndex, int extensionCode)
		{
			return frequencyRangePacketResultQuery.Query (segmentIndex, packetIndex, extensionCode);
		}
	}

	/// <summary>
	/// Each query class supplies only its result type, its token under the "BT" branch and a
	/// descriptive name to MeasurementResultQuery. The group methods above decide whether Query or
	/// QueryBinary is called, not these classes.
	/// </summary>
	internal class BtPowerPacketResultQuery : MeasurementResultQuery<BtTransmitPowerPacketResult>
	{
		internal BtPowerPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "POW", "BT Transmit Power Packet") { }
	}

	internal class BtModulationPacketResultQuery : MeasurementResultQuery<BtModulationPacketResult>
	{
		internal BtModulationPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "MOD", "BT Modulation Packet") { }
	}

	internal class BtIcftPacketResultQuery : MeasurementResultQuery<BtIcftPacketResult>
	{
		internal BtIcftPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "ICFT", "BT ICFT Packet") { }
	}

	internal class BtCarrierDriftPacketResultQuery : MeasurementResultQuery<BtCarrierDriftPacketResult>
	{
		internal BtCarrierDriftPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "CDR", "BT Carrier Drift Packet") { }
	}

	internal class BtEdrRelativePowerPacketResultQuery : MeasurementResultQuery<BtEdrRelativePowerPacketResult>
	{
		internal BtEdrRelativePowerPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "ERTP", "EDR Relative Power Packet") { }
	}

	/// <summary>
	/// ECM and EDP are queried with an extension code, but for EDP the group always passes 0.
	/// </summary>
	internal class BtEdrModulationPacketResultQuery : MeasurementResultQuery<BtEdrModulationPacketResult>
	{
		internal BtEdrModulationPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "ECM", "EDR Modulation Packet") { }
	}

	internal class BtEdrDifferentialPhaseEncodingPacketResultQuery : MeasurementResultQuery<BtEdrDifferentialPhaseEncodingPacketResult>
	{
		internal BtEdrDifferentialPhaseEncodingPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "EDP", "EDR Differential Phase Encoding Packet") { }
	}

	/// <summary>
	/// Binary query tokens have several levels joined by colons, such as "PPR:AVER:BIN". The scalar
	/// queries use single-word tokens such as "POW".
	/// </summary>
	internal class BtPowerBurstProfileAverageBinaryQuery : MeasurementResultQuery<BtPowerBurstProfileBinary>
	{
		internal BtPowerBurstProfileAverageBinaryQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "PPR:AVER:BIN", "BT Average Power Burst Profile") { }
	}

	/// <summary>
	/// The constellation, DEVM and vector diagram tokens all end in ":BIN", matching the
	/// QueryBinary calls made on them.
	/// </summary>
	internal class BtEdrConstellationBinaryQuery : MeasurementResultQuery<BtEdrConstellationBinary>
	{
		internal BtEdrConstellationBinaryQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "CONS:BIN", "EDR Constellation") { }
	}

	internal class BtEdrDevmPerSymbolBinaryQuery : MeasurementResultQuery<BtEdrDevmPerSymbolBinary>
	{
		internal BtEdrDevmPerSymbolBinaryQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "DEVM:BIN", "EDR DEVM per Symbol") { }
	}

	internal class BtEdrVectorDiagramBinaryQuery : MeasurementResultQuery<BtEdrVectorDiagramBinary>
	{
		internal BtEdrVectorDiagramBinaryQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "VECT:BIN", "EDR Vector Diagram") { }
	}

	internal class BtSpectralProfileBinaryQuery : MeasurementResultQuery<BtSpectralProfileBinary>
	{
		internal BtSpectralProfileBinaryQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "SPEC:BIN", "BT Spectral Profile") { }
	}

	/// <summary>
	/// "ACP" and "IBSP" back the two spectrum queries that take no extension code.
	/// </summary>
	internal class BtAdjacentChannelPowerPacketResultQuery : MeasurementResultQuery<BtAdjacentChannelPowerPacketResult>
	{
		internal BtAdjacentChannelPowerPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "ACP", "BT Adjacent Channel Power Packet") { }
	}

	internal class BtInBandSpuriousPacketResultQuery : MeasurementResultQuery<BtInBandSpuriousPacketResult>
	{
		internal BtInBandSpuriousPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "IBSP", "BT In-Band Spurious Packet") { }
	}

	/// <summary>
	/// "BAND" and "FRAN" back the two methods that require a caller-supplied extension code and
	/// pass it on unchanged.
	/// </summary>
	internal class BtBr20dBBandwidthPacketResultQuery : MeasurementResultQuery<BtBr20dBBandwidthPacketResult>
	{
		internal BtBr20dBBandwidthPacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "BAND", "BT 20dB Bandwidth Packet") { }
	}

	internal class BtFrequencyRangePacketResultQuery : MeasurementResultQuery<BtFrequencyRangePacketResult>
	{
		internal BtFrequencyRangePacketResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "FRAN", "BT Frequency Range Packet") { }
	}
}
