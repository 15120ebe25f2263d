/*
 * Holds eighteen boolean switches under a BT branch and defines eleven of the boolean command
 * classes it uses. Each property forwards get and set to its own command object, so the group
 * keeps no copy of any switch value. The constructor creates every command with the group as
 * parent, which places each command's header under BT.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using System;
using System.Text;

public class BtSelectCommandGroup : RemoteCommandBranch
{
#region Private memders
	/// <summary>
	/// The properties below do not follow the bracketed numbers in these field comments; for
	/// instance, the field marked [9] backs Spectrum20dBBandwidth, which is declared second to
	/// last.
	/// </summary>
	private PowerSelectCommand								powerSelectCommand;						// Power [0]				¥¥¥
	private BtIcftSelectCommand								icftSelectCommand;						// ICFT	[1]				¥¥¥
	private BtCarrierOffsetAndDriftSelectCommand			carrierDriftSelectCommand;				// Carrier Offset and Drift	[2]		¥¥¥
	private BtModulationCharacteristicsSelectCommand		modulationCharacteristicsSelectCommand;	// Modulation Characteristics	[3]	¥¥¥
	private BtEdrRelativeTransmitPowerSelectCommand			edrRelativeTransmitPowerSelectCommand;	// EDR Relative Transmit Power	[4]	¥¥¥
	private BtEdrModulationAccuracySelectCommand			edrModulationAccuracySelectCommand;		// EDR Modulation Accuracy 	[5]		¥¥¥
	private BtEdrDifferentialPhaseEncodingSelectCommand		edrDifferentialPhaseEncodingSelectCommand;	// EDR Differential Phase Encoding	[6]	¥¥¥
	private BtAdjacentChannelPowerSelectCommand				AdjacentChannelPowerSelectCommand;		// ACP	[7]					¥¥¥
	private BtInBandSpuriousSelectCommand					inBandSpuriousSelectCommand;			// BW In Band Spurious	[8]				¥¥¥
	private BtBr20dBBandwidthSelectCommand					bandwidthSelectCommand;					// 20bB BW	[9]						¥¥¥
	private BtPowerProfileSelectCommand						powerProfileSelectCommand;				// Power Profile [10]				¥¥¥
	private BtDeviationVsSymbolSelectCommand				deviationVsSymbolSelectCommand;			// Deviation VS Symbol [11]			¥¥¥
	private BtEyeDiagramSelectCommand						eyeDiagramSelectCommand;				// Eye Diagram [12]					¥¥¥
	private SpectrumSelectCommand							spectrumSelectCommand;					// Spectrum [13]					¥¥¥
	private BtEdrVectorDiagramSelectCommand					edrVectorDiagramSelectCommand;			// EDR Vector Diagram [14] 				¥¥¥
	private BtEdrConstellationSelectCommand					edrConstellationSelectCommand;			// EDR Constellation [15]			 	¥¥¥
	private BtEdrDevmPerSymbolSelectCommand					edrDevmPerSymbolSelectCommand;			// EDR DEVM per Symbol [16]				¥¥¥
	private BtFrequencyRangeSelectCommand					frequencyRangeSelectCommand;			// Frequency Range [17]				¥¥¥
#endregion
#region Public accessors
	/// <summary>
	/// Every property is a pass-through: the getter returns the command's GetValue result and the
	/// setter calls SetValue, so any failure comes from those command calls.
	/// </summary>
	public bool TransmitPower
	{
		get{ return(this.powerSelectCommand.GetValue());	}
		set{ this.powerSelectCommand.SetValue(value);		}
	}
	public bool Icft
	{
		get{ return(this.icftSelectCommand.GetValue());		}
		set{ this.icftSelectCommand.SetValue(value);		}
	}
	/// <summary>
	/// Backed by the command with header CDR.
	/// </summary>
	public bool CarrierDrift
	{
		get{ return(this.carrierDriftSelectCommand.GetValue());		}
		set{ this.carrierDriftSelectCommand.SetValue(value);		}
	}
	/// <summary>
	/// Backed by the command with header MOD.
	/// </summary>
	public bool ModulationCharacteristics
	{
		get{ return(this.modulationCharacteristicsSelectCommand.GetValue());	}
		set{ this.modulationCharacteristicsSelectCommand.SetValue(value);		}
	}
	/// <summary>
	/// Backed by the command with header ERTP.
	/// </summary>
	public bool EdrRelativeTransmitPower
	{
		get{ return(this.edrRelativeTransmitPowerSelectCommand.GetValue());	}
		set{ this.edrRelativeTransmitPowerSelectCommand.SetValue(value);	}
	}
	/// <summary>
	/// Backed by the command with header ECM.
	/// </summary>
	public bool EdrModulationAccuracy
	{
		get{ return(this.edrModulationAccuracySelectCommand.GetValue());	}
		set{ this.edrModulationAccuracySelectCommand.SetValue(value);		}
	}
	/// <summary>
	/// Backed by the command with header EDP.
	/// </summary>
	public bool EdrDifferentialPhaseEncoding
	{
		get{ return(this.edrDifferentialPhaseEncodingSelectCommand.GetValue());		}
		set{ this.edrDifferentialPhaseEncodingSelectCommand.SetValue(value);		}
	}
	public bool AdjacentChannelPower
	{
		get{ return(this.AdjacentChannelPowerSelectCommand.GetValue());		}
		set{ this.AdjacentChannelPowerSelectCommand.SetValue(value);		}
	}
	public bool InBandSpurious
	{
		get{ return(this.inBandSpuriousSelectCommand.GetValue());	}
		set{ this.inBandSpuriousSelectCommand.SetValue(value);		}
	}
	/// <summary>
	/// Backed by the command with header PPR.
	/// </summary>
	public bool PowerProfile
	{
		get{ return(this.powerProfileSelectCommand.GetValue());		}
		set{ this.powerProfileSelectCommand.SetValue(value);		}
	}
	/// <summary>
	/// Backed by the command with header DEV, created from the class named for deviation versus
	/// symbol.
	/// </summary>
	public bool DeviationPerSymbol
	{
		get{ return(this.deviationVsSymbolSelectCommand.GetValue());	}
		set{ this.deviationVsSymbolSelectCommand.SetValue(value);		}
	}
	/// <summary>
	/// Backed by the command with header EYE.
	/// </summary>
	public bool EyeDiagram
	{
		get{ return(this.eyeDiagramSelectCommand.GetValue());	}
		set{ this.eyeDiagramSelectCommand.SetValue(value);		}
	}
	public bool Spectrum
	{
		get{ return(this.spectrumSelectCommand.GetValue());	}
		set{ this.spectrumSelectCommand.SetValue(value);	}
	}
	/// <summary>
	/// Backed by the command with header VECT.
	/// </summary>
	public bool EdrVectorDiagram
	{
		get{ return(this.edrVectorDiagramSelectCommand.GetValue());	}
		set{ this.edrVectorDiagramSelectCommand.SetValue(value);	}
	}
	public bool EdrConstellation
	{
		get{ return(this.edrConstellationSelectCommand.GetValue());	}
		set{ this.edrConstellationSelectCommand.SetValue(value);	}
	}
	/// <summary>
	/// Backed by the command with header DEVM.
	/// </summary>
	public bool EdrDevmPerSymbol
	{
		get{ return(this.edrDevmPerSymbolSelectCommand.GetValue());		}
		set{ this.edrDevmPerSymbolSelectCommand.SetValue(value);		}
	}
	/// <summary>
	/// Backed by the command with header BAND, held in the field marked [9].
	/// </summary>
	public bool Spectrum20dBBandwidth
	{
		get{ return(this.bandwidthSelectCommand.GetValue());	}
		set{ this.bandwidthSelectCommand.SetValue(value);		}
	}
	public bool FrequencyRange
	{
		get{ return(this.frequencyRangeSelectCommand.GetValue());	}
		set{ this.frequencyRangeSelectCommand.SetValue(value);		}
	}
#endregion
	/// <summary>
	/// Passes BT as this branch's header, then builds all eighteen commands with this as parent;
	/// every field is assigned here, so once construction finishes no property can reach a null
	/// command.
	/// </summary>
	internal BtSelectCommandGroup(IRemoteCommandBranch remoteCommandBranchParent)
	: base (remoteCommandBranchParent, "BT")
	{
		this.powerSelectCommand					= new PowerSelectCommand(this);						
		this.icftSelectCommand					= new BtIcftSelectCommand(this);					
		this.carrierDriftSelectCommand			= new BtCarrierOffsetAndDriftSelectCommand(this);	
		this.modulationCharacteristicsSelectCommand	= new BtModulationCharacteristicsSelectCommand(this);
		this.edrRelativeTransmitPowerSelectCommand	= new BtEdrRelativeTransmitPowerSelectCommand(this);
		this.edrModulationAccuracySelectCommand	= new BtEdrModulationAccuracySelectCommand(this);	
		this.edrDifferentialPhaseEncodingSelectCommand	= new BtEdrDifferentialPhaseEncodingSelectCommand(this);	
		this.AdjacentChannelPowerSelectCommand	= new BtAdjacentChannelPowerSelectCommand(this);	
		this.inBandSpuriousSelectCommand		= new BtInBandSpuriousSelectCommand(this);
		this.powerProfileSelectCommand			= new BtPowerProfileSelectCommand(this);
		this.deviationVsSymbolSelectCommand		= new BtDeviationVsSymbolSelectCommand(this);
		this.eyeDiagramSelectCommand			= new BtEyeDiagramSelectCommand(this);
		this.spectrumSelectCommand				= new SpectrumSelectCommand(this);
		this.edrVectorDiagramSelectCommand		= new BtEdrVectorDiagramSelectCommand(this);
		this.edrConstellationSelectCommand		= new BtEdrConstellationSelectCommand(this);
		this.edrDevmPerSymbolSelectCommand		= new BtEdrDevmPerSymbolSelectCommand(this);
		this.bandwidthSelectCommand				= new BtBr20dBBandwidthSelectCommand(this);	
		this.frequencyRangeSelectCommand		= new BtFrequencyRangeSelectCommand(this);	
	}
}

/// <summary>
/// Boolean command with header CDR; the group creates one for the CarrierDrift property.
/// </summary>
internal class BtCarrierOffsetAndDriftSelectCommand : RemoteBoolParamCommand
{
    internal BtCarrierOffsetAndDriftSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "CDR")
    {
    }
}

/// <summary>
/// Boolean command with header MOD; the group creates one for ModulationCharacteristics.
/// </summary>
internal class BtModulationCharacteristicsSelectCommand : RemoteBoolParamCommand
{
    internal BtModulationCharacteristicsSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "MOD")
    {
    }
}

/// <summary>
/// Boolean command with header ERTP; the group creates one for EdrRelativeTransmitPower.
/// </summary>
internal class BtEdrRelativeTransmitPowerSelectCommand : RemoteBoolParamCommand
{
    internal BtEdrRelativeTransmitPowerSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "ERTP")
    {
    }
}

/// <summary>
/// Boolean command with header ECM; the group creates one for EdrModulationAccuracy.
/// </summary>
internal class BtEdrModulationAccuracySelectCommand : RemoteBoolParamCommand
{
    internal BtEdrModulationAccuracySelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "ECM")
    {
    }
}

/// <summary>
/// Boolean command with header EDP; the group creates one for EdrDifferentialPhaseEncoding.
/// </summary>
internal class BtEdrDifferentialPhaseEncodingSelectCommand : RemoteBoolParamCommand
{
    internal BtEdrDifferentialPhaseEncodingSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "EDP")
    {
    }
}

/// <summary>
/// Boolean command with header BAND; the group creates one for Spectrum20dBBandwidth.
/// </summary>
internal class BtBr20dBBandwidthSelectCommand : RemoteBoolParamCommand
{
    internal BtBr20dBBandwidthSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "BAND")
    {
    }
}

/// <summary>
/// Boolean command with header PPR; the group creates one for PowerProfile.
/// </summary>
internal class BtPowerProfileSelectCommand : RemoteBoolParamCommand
{
    internal BtPowerProfileSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "PPR")
    {
    }
}

/// <summary>
/// Boolean command with header DEV; the group creates one for DeviationPerSymbol.
/// </summary>
internal class BtDeviationVsSymbolSelectCommand : RemoteBoolParamCommand
{
    internal BtDeviationVsSymbolSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "DEV")
    {
    }
}

/// <summary>
/// Boolean command with header EYE; the group creates one for EyeDiagram.
/// </summary>
internal class BtEyeDiagramSelectCommand : RemoteBoolParamCommand
{
    internal BtEyeDiagramSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "EYE")
    {
    }
}

/// <summary>
/// Boolean command with header VECT; the group creates one for EdrVectorDiagram.
/// </summary>
internal class BtEdrVectorDiagramSelectCommand : RemoteBoolParamCommand
{
    internal BtEdrVectorDiagramSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "VECT")
    {
    }
}

/// <summary>
/// Boolean command with header DEVM; the group creates one for EdrDevmPerSymbol.
/// </summary>
internal class BtEdrDevmPerSymbolSelectCommand : RemoteBoolParamCommand
{
    internal BtEdrDevmPerSymbolSelectCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "DEVM")
    {
    }
}
}
