/*
 * Presents the Bluetooth Low Energy settings as one object. The constructor builds every command,
 * limit config and sub-group once, with this branch as their parent, and read-only properties then
 * hand those objects out. Scalar settings (mode, packet type, long-range coding scheme, CTE type
 * and length, payload type and length) are get/set properties that delegate straight to a command
 * object and keep no value of their own. The small command classes at the end of the file give
 * each command its node token. The enum commands among them also pair each instrument token with
 * an enum member, which is how these properties translate between strings and enum values.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{  
  /// <summary>
  /// Branch for the Bluetooth Low Energy settings, registered under the "BLE" node of its parent;
  /// every command and sub-branch below is created with this object as parent.
  /// </summary>
  public class BleGenericConfig : RemoteCommandBranch
  {
    
    /// <summary>
    /// Command objects behind the scalar get/set properties below. Each one takes its node token
    /// from its own constructor, not from this class.
    /// </summary>
    private BtModeCommand modeCommand;
    private BlePacketTypeCommand packetTypeCommand;
    private BleLRCodingSchemeCommand longRangeCodingSchemeCommand;
    private BleCTETypeCommand cteTypeCommand;
    private BleCTELengthCommand cteLengthCommand;
    private BtPayloadTypeCommand payloadTypeCommand;
    private BtPayloadLengthCommand payloadLengthCommand;
    
    /// <summary>
    /// Limit configuration children, exposed through read-only properties. Several use Bt-prefixed
    /// types and the rest are Ble-specific; the property names drop that prefix either way.
    /// </summary>
    private BtAveragePowerLimitConfig averagePowerLimitConfig;
    private BleCrestFactorLimitConfig crestFactorLimitConfig;
    private BtDeltaF1AverageLimitConfig deltaF1AverageLimitConfig;
    private BtDeltaF2MaximumLimitConfig deltaF2MaximumLimitConfig;
    private BtDeltaF2DeltaF1RatioLimitConfig deltaF2DeltaF1RatioLimitConfig;
    private BleCarrierOffsetLimitConfig carrierOffsetLimitConfig;
    private BleCarrierDriftLimitConfig carrierDriftLimitConfig;
    private BleInitialCarrierFreqDriftLimitConfig initialCarrierFreqDriftLimitConfig;
    private BtCarrierDriftRateLimitConfig driftRateLimitConfig;
    private BleInBandEmissionsLimitsConfig inBandEmissionsLimitsConfig;

    /// <summary>
    /// Sub-groups built after all commands and limit configs. B2le, BLR, Blec and B2lec carry names
    /// that match BlePacketType members, while Limit is a group separate from the individual limit
    /// configs above.
    /// </summary>
    private BleLimitGroup limitGroup;
    private BleB2leGroup b2leGroup;
    private BleBlrGroup blrGroup;
    private BleBlecGroup blecGroup;
    private Ble2lecGroup b2lecGroup;
    
    /// <summary>
    /// Children are built once here and held for the life of the branch, so the getters below never
    /// return null and always hand out the same instance.
    /// </summary>
    internal BleGenericConfig (IRemoteCommandBranch remoteCommandBranchParent) : 
                  base (remoteCommandBranchParent, "BLE") 
    {
      // Passing this inside the constructor hands out the branch before its body finishes. The
      // base call has already run by then with the parent and the "BLE" name, so each child sees
      // at least that much.
      modeCommand = new BtModeCommand (this);
      packetTypeCommand = new BlePacketTypeCommand (this);
      longRangeCodingSchemeCommand = new BleLRCodingSchemeCommand (this);
      cteTypeCommand = new BleCTETypeCommand (this);
      cteLengthCommand = new BleCTELengthCommand (this);
      payloadTypeCommand = new BtPayloadTypeCommand (this);
      payloadLengthCommand = new BtPayloadLengthCommand (this);

      averagePowerLimitConfig = new BtAveragePowerLimitConfig (this);
      crestFactorLimitConfig = new BleCrestFactorLimitConfig (this);
      deltaF1AverageLimitConfig = new BtDeltaF1AverageLimitConfig (this);
      deltaF2MaximumLimitConfig = new BtDeltaF2MaximumLimitConfig (this);
      deltaF2DeltaF1RatioLimitConfig = new BtDeltaF2DeltaF1RatioLimitConfig (this);
      
      carrierOffsetLimitConfig = new BleCarrierOffsetLimitConfig (this);
      carrierDriftLimitConfig = new BleCarrierDriftLimitConfig (this);
      initialCarrierFreqDriftLimitConfig = new BleInitialCarrierFreqDriftLimitConfig (this);
      driftRateLimitConfig = new BtCarrierDriftRateLimitConfig (this);
      
      inBandEmissionsLimitsConfig = new BleInBandEmissionsLimitsConfig (this);

      limitGroup = new BleLimitGroup (this);
      b2leGroup = new BleB2leGroup (this);
      blrGroup = new BleBlrGroup (this);
      blecGroup = new BleBlecGroup (this);
      b2lecGroup = new Ble2lecGroup (this);
    }
    
    /// <summary>
    /// These accessors have no setters. Callers change limits through the returned objects and
    /// cannot swap in a different instance.
    /// </summary>
    public BtAveragePowerLimitConfig AveragePower
    {
      get
      {
        return averagePowerLimitConfig;
      }
    }

    public BleCrestFactorLimitConfig CrestFactor
    {
      get
      {
        return crestFactorLimitConfig;
      }
    }

    public BtDeltaF1AverageLimitConfig DeltaF1Average
    {
      get
      {
        return deltaF1AverageLimitConfig;
      }
    }

    public BtDeltaF2MaximumLimitConfig DeltaF2Maximum
    {
      get
      {
        return deltaF2MaximumLimitConfig;
      }
    }

    public BtDeltaF2DeltaF1RatioLimitConfig DeltaF2DeltaF1Ratio
    {
      get
      {
        return deltaF2DeltaF1RatioLimitConfig;
      }
    }

    public BleCarrierOffsetLimitConfig CarrierOffset
    {
      get
      {
        return carrierOffsetLimitConfig;
      }
    }

    public BleCarrierDriftLimitConfig CarrierDrift
    {
      get
      {
        return carrierDriftLimitConfig;
      }
    }

    public BleInitialCarrierFreqDriftLimitConfig InitialCarrierFreqDrift
    {
      get
      {
        return initialCarrierFreqDriftLimitConfig;
      }
    }

    public BtCarrierDriftRateLimitConfig CarrierDriftRate
    {
      get
      {
        return driftRateLimitConfig;
      }
    }

    public BleInBandEmissionsLimitsConfig InBandEmissions
    {
      get
      {
        return inBandEmissionsLimitsConfig;
      }
    }

    public BleLimitGroup Limit
    {
      get
      {
        return limitGroup;
      }
    }

    public BleB2leGroup B2le
    {
      get
      {
        return b2leGroup;
      }
    }

    public BleBlrGroup BLR
    {
      get
      {
        return blrGroup;
      }
    }

    public BleBlecGroup Blec
    {
      get
      {
        return blecGroup;
      }
    }

    public Ble2lecGroup B2lec
    {
      get
      {
        return b2lecGroup;
      }
    }

		/// <summary>
		/// Each get sends a query to the instrument and each set sends a command; nothing is
		/// cached, so every access costs a round trip.
		/// </summary>
		public BluetoothMode Mode
		{
			get
			{
				// The raw value returned by the command is cast straight to the enum; a value with
				// no named member still casts without error.
				return (BluetoothMode)modeCommand.GetValue ();
			}

			set
			{
				modeCommand.SetValue (value);
			}
		}

    /// <summary>
    /// Same pattern as Mode: the getter casts what packetTypeCommand returns, and the setter
    /// forwards the enum value unchanged.
    /// </summary>
    public BlePacketType PacketType
    {
      get
      {
        return (BlePacketType)packetTypeCommand.GetValue();
      }

      set
      {
        packetTypeCommand.SetValue (value);
      }
    }

    /// <summary>
    /// Only S2 and S8 are registered in BleLRCodingSchemeCommand, so those are the only members
    /// this property has tokens for.
    /// </summary>
    public BleLRCodingScheme LRCodingScheme
    {
      get
      {
        return (BleLRCodingScheme)longRangeCodingSchemeCommand.GetValue();
      }

      set
      {
        longRangeCodingSchemeCommand.SetValue (value);
      }
    }

    /// <summary>
    /// BleCTETypeCommand registers three tokens, AOA, AOD1 and AOD2, one for each BleCTEType member
    /// it maps.
    /// </summary>
    public BleCTEType CTEType
    {
      get
      {
        return (BleCTEType) cteTypeCommand.GetValue();
      }

      set
      {
        cteTypeCommand.SetValue (value);
      }
    }

    /// <summary>
    /// Passed through as an int with no range check on this side; the instrument decides what it
    /// accepts.
    /// </summary>
    public int CTELength
    {
      get
      {
        return cteLengthCommand.GetValue();
      }

      set
      {
        cteLengthCommand.SetValue (value);
      }
    }

		/// <summary>
		/// Payload type goes through the enum mapping in BtPayloadTypeCommand. PayloadLength below
		/// instead uses a plain value command with no table.
		/// </summary>
		public BluetoothPayloadType PayloadType
		{
			get
			{
				return (BluetoothPayloadType)payloadTypeCommand.GetValue ();
			}

			set
			{
				payloadTypeCommand.SetValue (value);
			}
		}

		/// <summary>
		/// Same pass-through as CTELength: no local validation, the value goes to the instrument as
		/// given.
		/// </summary>
		public int PayloadLength
		{
			get
			{
				return payloadLengthCommand.GetValue ();
			}

			set
			{
				payloadLengthCommand.SetValue (value);
			}
		}
  }

  /// <summary>
  /// In each enum command, the second base argument is the node token under the parent branch. Each
  /// AddEnumMapping pairs an instrument token with an enum member; for example, "SPEED" goes with
  /// BluetoothMode.Speed.
  /// </summary>
  internal class BtModeCommand : RemoteEnumParamCommand<BluetoothMode>
  {
    internal BtModeCommand(IRemoteCommandBranch remoteCommandBranchParent)
      : base(remoteCommandBranchParent, "MODE")
    {
      // Three tokens for three modes. A mode reported outside these three has no entry in this
      // table.
      AddEnumMapping("STANDARD", BluetoothMode.Standard);
      AddEnumMapping("SPEED", BluetoothMode.Speed);
      AddEnumMapping("HDREXCLUDE", BluetoothMode.HdrExclude);
    }
  }

  internal class BlePacketTypeCommand : RemoteEnumParamCommand<BlePacketType>
  {
    internal BlePacketTypeCommand(IRemoteCommandBranch remoteCommandBranchParent)
      : base(remoteCommandBranchParent, "PACK")
    {
      // The "BLE" token here is a packet type value, not the branch name given to
      // BleGenericConfig's base constructor. It maps to B1LE, and "BLEC" likewise maps to B1LEC.
      AddEnumMapping("BLE", BlePacketType.B1LE);
      AddEnumMapping("2LE", BlePacketType.B2LE);
      AddEnumMapping("BLR", BlePacketType.BLR);
      AddEnumMapping("BLEC", BlePacketType.B1LEC);
      AddEnumMapping("2LEC", BlePacketType.B2LEC);
    }
  }

  internal class BleLRCodingSchemeCommand : RemoteEnumParamCommand<BleLRCodingScheme>
  {
    internal BleLRCodingSchemeCommand(IRemoteCommandBranch remoteCommandBranchParent)
      : base(remoteCommandBranchParent, "LRC")
    {
      // Tokens and member names match one to one here, so adding a scheme means adding both a
      // member and a mapping line.
      AddEnumMapping("S2", BleLRCodingScheme.S2);
      AddEnumMapping("S8", BleLRCodingScheme.S8);
    }
  }

  internal class BleCTETypeCommand : RemoteEnumParamCommand<BleCTEType>
  {
    internal BleCTETypeCommand(IRemoteCommandBranch remoteCommandBranchParent)
      : base(remoteCommandBranchParent, "CTET")
    {
      AddEnumMapping("AOA", BleCTEType.AOA);
      AddEnumMapping("AOD1", BleCTEType.AOD1);
      AddEnumMapping("AOD2", BleCTEType.AOD2);
    }
  }

  internal class BtPayloadTypeCommand : RemoteEnumParamCommand<BluetoothPayloadType>
  {
    internal BtPayloadTypeCommand(IRemoteCommandBranch remoteCommandBranchParent)
      : base(remoteCommandBranchParent, "PAYL")
    {
      // Four of the five tokens are eight-character bit strings and one is a named sequence. Each
      // string is paired with its member exactly as written, so any change to a string changes
      // what is sent.
      AddEnumMapping("10101010", BluetoothPayloadType.AaHex);
      AddEnumMapping("11110000", BluetoothPayloadType.F0Hex);
      AddEnumMapping("PRBS9", BluetoothPayloadType.Prbs9);
      AddEnumMapping("00000000", BluetoothPayloadType.Zeros);
      AddEnumMapping("11111111", BluetoothPayloadType.Ones);
    }
  }

  /// <summary>
  /// Unlike the enum commands, payload length is a value command over int with no mapping table.
  /// That is why PayloadLength reads it without a cast.
  /// </summary>
  internal class BtPayloadLengthCommand : RemoteValueParamCommand<int>
  {
    internal BtPayloadLengthCommand(IRemoteCommandBranch remoteCommandBranchParent)
      : base(remoteCommandBranchParent, "PLEN")
    {
    }
  }
}
