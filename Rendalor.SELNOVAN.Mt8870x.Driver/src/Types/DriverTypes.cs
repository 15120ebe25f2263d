using System;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Types
{
    #region General type

    /// <summary>
    /// Identifies the application type.
    /// </summary>
    public enum ApplicationType
    {
        /// <summary>
        /// Represents an unrecognized application type.
        /// </summary>
        Demo = 0,

        /// <summary>
        /// Represents the application type nick-named VSG. VSG stand for Vector Signal Generator.
        /// </summary>
        VectorSignalGenerator = 1,

        /// <summary>
        /// Represents the application type nick-named SRW. SRW stands for Short Range Wireless.
        /// </summary>
        ShortRangeWireless = 2,

        /// <summary>
        /// Represents the 3.9 G Cellular Application type.
        /// </summary>
        Cellular = 3,
    }

    /// <summary>
    /// Identifies the status of asynchronous command.
    /// </summary>
    [Flags]
    public enum AsyncCommandStatuses
    {
        /// <summary>
        /// Successfully.
        /// </summary>
        OK = 0,

        /// <summary>
        /// Falure in processing.
        /// </summary>
        ExecutionError = 1 << 4,

        /// <summary>
        /// Error in command form.
        /// </summary>
        CommandError = 1 << 5,       
    }

    /// <summary>
    /// The calibration result
    /// </summary>
    public enum CalibrationResult
    {
        /// <summary>
        /// Calibration finished correctly
        /// </summary>
        Pass = 0,

        /// <summary>
        /// Calibration failed
        /// </summary>
        Fail = 1,

        /// <summary>
        /// Calibration unexecuted
        /// </summary>
        Unexecuted = 2
    }

    /// <summary>
    /// Defines types without query panel.
    /// </summary>
    internal enum MainframeInfoBaseIndex
    {
        /// <summary>
        /// Model name(MT8870A)
        /// </summary>
        ModelName = 0,

        /// <summary>
        /// Model Number
        /// </summary>
        ModelNumber = 1,

        /// <summary>
        /// BIOS Version
        /// </summary>
        BIOSVersion = 2,

        /// <summary>
        /// OS Version
        /// </summary>
        OSVersion = 3,

        /// <summary>
        /// Hardware Version
        /// </summary>
        Hardware = 4,

        /// <summary>
        /// FPGAs Version
        /// </summary>
        FPGAs = 5,

        /// <summary>
        /// Hardware Options
        /// </summary>
        HardwareOptions = 6,

        /// <summary>
        /// Software Licenses
        /// </summary>
        SoftwareLicenses = 7,
        
        /// <summary>
        /// Software Options
        /// </summary>
        SoftwareOptions = 8,
        
        /// <summary>
        /// SG Wave Licenses
        /// </summary>
        SGWaveLicenses = 9,
    }

    /// <summary>
    /// Defines the RF mode
    /// </summary>
    public enum RFMode
    {
        /// <summary>
        /// Normal
        /// </summary>
        Normal = 0,

        /// <summary>
        /// RF Semaphore
        /// </summary>
        RFSemaphore = 1,
    }

  /// <summary>
  /// Defines the languages that can be used in the instruments
  /// </summary>
  public enum RemoteLanguageMode
  {
    /// <summary>
    /// Defines the native mode
    /// </summary>
    Native = 0,

    /// <summary>
    /// Defines the SCPI mode
    /// </summary>
    SCPI = 1,
  }

  /// <summary>
  /// Defines types for the SystemInfo
  /// </summary>
  internal enum SystemInfoBaseIndex
  {
        /// <summary>
        /// Model name(MT8870A)
        /// </summary>
        ModelName = 0,

        /// <summary>
        /// Model Number
        /// </summary>
        ModelNumber = 1,

        /// <summary>
        /// BIOS Version
        /// </summary>
        BIOSVersion = 2,

        /// <summary>
        /// OS Version
        /// </summary>
        OSVersion = 3,

        /// <summary>
        /// Hardware Version
        /// </summary>
        Hardware = 4,

        /// <summary>
        /// FPGAs Version
        /// </summary>
        FPGAs = 5,

        /// <summary>
        /// Hardware Options
        /// </summary>
        HardwareOptions = 6,

        /// <summary>
        /// Reserved
        /// </summary>
        Reserved01 = 7,
        
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved02 = 8,
        
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved03 = 9,
    }

  #endregion

  #region Test port types

  /// <summary>
  /// Identifies a test port that is available on the mainframe.
  /// </summary>
  public enum TestPort
  {
    /// <summary>
    /// TestPort 1
    /// </summary>
    [ReNaming(DisplayedText = "1")]
    PortOne = 0,

    /// <summary>
    /// TestPort 2
    /// </summary>
    [ReNaming(DisplayedText = "2")]
    PortTwo = 1,

    /// <summary>
    /// TestPort 3
    /// </summary>
    [ReNaming(DisplayedText = "3")]
    PortThree = 2,

    /// <summary>
    /// TestPort 4
    /// </summary>
    [ReNaming(DisplayedText = "4")]
    PortFour = 3,

    /// <summary>
    /// TestPort 5
    /// </summary>
    [ReNaming(DisplayedText = "5")]
    PortFive = 4,

    /// <summary>
    /// TestPort 6
    /// </summary>
    [ReNaming(DisplayedText = "6")]
    PortSix = 5,

    /// <summary>
    /// TestPort 7
    /// </summary>
    [ReNaming(DisplayedText = "7")]
    PortSeven = 6,

    /// <summary>
    /// TestPort 8
    /// </summary>
    [ReNaming(DisplayedText = "8")]
    PortEight = 7,

    /// <summary>
    /// TestPort 9
    /// </summary>
    [ReNaming(DisplayedText = "9")]
    PortNine = 8,

    /// <summary>
    /// TestPort 10
    /// </summary>
    [ReNaming(DisplayedText = "10")]
    PortTen = 9,

    /// <summary>
    /// TestPort 11
    /// </summary>
    [ReNaming(DisplayedText = "11")]
    PortEleven = 10,

    /// <summary>
    /// TestPort 12
    /// </summary>
    [ReNaming(DisplayedText = "12")]
    PortTwelve = 11,

    /// <summary>
    /// Port-off(Temporarily enable the ON/OFF for path loss when doing CDMA and WCDMA cell handover.)
    /// </summary>
    [ReNaming(DisplayedText = "Off")]
    Off = 12,

    /// <summary>
    /// Port that used in the automatic sequence.
    /// </summary>
    [ReNaming(DisplayedText = "System")]
    System = 13,
  }

  /// <summary>
  /// Defines activation mode of the enable path loss.
  /// </summary>
  public enum PathLossEnableMode
  {
    /// <summary>
    /// Switch works in cooperation between test ports.
    /// </summary>
    [ReNaming(DisplayedText = "Common")]
    Common = 0,

    /// <summary>
    /// Must have separate settings to the each ports.
    /// </summary>
    [ReNaming(DisplayedText = "On")]
    On = 1,

    /// <summary>
    /// Invalid path loss use.
    /// </summary>
    [ReNaming(DisplayedText = "Off")]
    Off = 2
  }
  #endregion
}
