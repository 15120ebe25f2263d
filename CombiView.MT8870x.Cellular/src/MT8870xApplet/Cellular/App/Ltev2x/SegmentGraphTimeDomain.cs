using System.Linq.Expressions;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
  /// <summary>
  /// Graph Segment
  /// </summary>
  public class SegmentGraphTimeDomain : BaseSegment
  {
    /// <summary>
    /// State for TDFormat Property
    /// </summary>
    public bool TDFormatState = true;
    /// <summary>
    /// State for TDFrame Property
    /// </summary>
    public bool TDFlameState = true;

    /// <summary>
    /// Constructor
    /// </summary>
    public SegmentGraphTimeDomain()
      : base("Power vs Time(Graph)")
    {
    }

    //TDFormat
    #region "TDFormat"
    /// <summary>
    /// TDFormat
    /// </summary>
    public SpecificAnalysisControl TDFormat { get; set; }
    #endregion

    //TDFrame
    #region "TDFrame"
    /// <summary>
    /// TDFrame
    /// </summary>
    public SpecificAnalysisControl TDFrame { get; set; }
    #endregion

    #region Property color

    /// <summary>
    /// Sets Property color.
    /// </summary>
    override public void SetPropertyStateColor()
    {
    }

    /// <summary>
    /// Initialize Property color.
    /// </summary>
    override public void InitPropertyState()
    {
      // This resets only the state flags; SetPropertyStateColor is empty, so they do not colour
      // anything in this class.
      TDFormatState = true;
      TDFlameState = true;
    }
    #endregion

    #region Load settings

    /// <summary>
    /// Load Instrument information.
    /// This method is used if there is information from the instrument controller.
    /// </summary>
    public void LoadInstrumentInfo()
    {
      // TDFormat and TDFrame are not assigned here, so they must be set before this runs; the
      // graph options are always reset to defaults and never read from the instrument.
      ExSpecificAnalysisControl.SelectFirstItem(TDFormat);
      ExSpecificAnalysisControl.SelectFirstItem(TDFrame);
    }
    #endregion


  }

  /// <summary>
  /// Graph Segment
  /// </summary>
  public class SegmentGraphIQConstellation : BaseSegment
  {
    /// <summary>
    /// State for SymbolPos Property
    /// </summary>
    public bool SymbolPosState = true;

    /// <summary>
    /// Constructor
    /// </summary>
    public SegmentGraphIQConstellation()
      : base("IQ Constellation(Graph)")
    {
    }

    //SymbolPos
    #region "SymbolPos"
    /// <summary>
    /// SymbolPos
    /// </summary>
    public SpecificAnalysisControl SymbolPos { get; set; }
    #endregion
    #region Property color

    /// <summary>
    /// Sets Property color.
    /// </summary>
    override public void SetPropertyStateColor()
    {
    }

    /// <summary>
    /// Initialize Property color.
    /// </summary>
    override public void InitPropertyState()
    {
      // SymbolPosState is only reset here; the empty SetPropertyStateColor means it does not
      // change any colour.
      SymbolPosState = true;
    }
    #endregion

    #region Load settings

    /// <summary>
    /// Load Instrument information.
    /// This method is used if there is information from the instrument controller.
    /// </summary>
    public void LoadInstrumentInfo()
    {
      // SymbolPos is never assigned in this class, so it must already hold a control before this
      // is called.
      ExSpecificAnalysisControl.SelectFirstItem(SymbolPos);
    }
    #endregion


  }

  /// <summary>
  /// Graph Segment
  /// </summary>
  public class SegmentGraphInBandEmissions : BaseSegment
  {
    /// <summary>
    /// State for GraphType Property
    /// </summary>
    public bool GraphTypeState = true;
    /// <summary>
    /// State for Scale Property
    /// </summary>
    public bool ScaleState = true;
    /// <summary>
    /// State for Unit Property
    /// </summary>
    public bool UnitState = true;

    /// <summary>
    /// Constructor
    /// </summary>
    public SegmentGraphInBandEmissions()
      : base("In-Band Emissions(Graph)")
    {
    }

    //GraphType
    #region "GraphType"
    /// <summary>
    /// GraphType
    /// </summary>
    public SpecificAnalysisControl GraphType { get; set; }
    #endregion

    //Scale
    #region "Scale"
    /// <summary>
    /// Scale
    /// </summary>
    public SpecificAnalysisControl Scale { get; set; }
    #endregion

    //Unit
    #region "Unit"
    /// <summary>
    /// Unit
    /// </summary>
    public SpecificAnalysisControl Unit { get; set; }
    #endregion
    #region Property color

    /// <summary>
    /// Sets Property color.
    /// </summary>
    override public void SetPropertyStateColor()
    {
    }

    /// <summary>
    /// Initialize Property color.
    /// </summary>
    override public void InitPropertyState()
    {
      // All three flags go back to true together, matching their field initialisers.
      GraphTypeState = true;
      ScaleState = true;
      UnitState = true;
    }
    #endregion


    #region Load settings

    /// <summary>
    /// Load Instrument information.
    /// This method is used if there is information from the instrument controller.
    /// </summary>
    public void LoadInstrumentInfo()
    {
      ExSpecificAnalysisControl.SelectFirstItem(GraphType);
      // Scale is chosen by its displayed value and not its position, so its item list must contain
      // the exact text "100".
      ExSpecificAnalysisControl.SelectItemByValue(Scale, "100");
      // Like GraphType, Unit falls back to its first item, so the order of that control's items
      // sets the default.
      ExSpecificAnalysisControl.SelectFirstItem(Unit);
    }
    #endregion

  }

  /// <summary>
  /// Graph Segment
  /// </summary>
  public class SegmentGraphFreqDomain : BaseSegment
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public SegmentGraphFreqDomain()
      : base("Power vs Freq(Graph)")
    {
    }

    #region Property color

    /// <summary>
    /// Sets Property color.
    /// </summary>
    override public void SetPropertyStateColor()
    {
    }

    /// <summary>
    /// Initialize Property color.
    /// </summary>
    override public void InitPropertyState()
    {
    }
    #endregion

    #region Load/Save Applet settings

    /// <summary>
    /// Load applet settings.
    /// </summary>
    public void LoadSettings()
    {
    }
    #endregion

    #region Load settings

    /// <summary>
    /// Load Instrument information.
    /// This method is used if there is information from the instrument controller.
    /// </summary>
    public void LoadInstrumentInfo()
    {
    }
    #endregion
  }

}
