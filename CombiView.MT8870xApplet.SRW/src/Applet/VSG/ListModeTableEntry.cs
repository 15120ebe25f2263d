using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
  /// <summary>
  /// This class is used when creating and working with list mode tables.
  /// </summary>
  public class ListModeTableEntry
  {
    #region Private variables.
    private WaveformFile waveformFile;
    private int selectedPatternIndex;
    private double frequency;
    private double powerLevel;
    private int numberOfPackets;
    private TestPort txPort;
    private string txPort2;
    #endregion


    #region Public constructor.
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="waveformFile"> The waveform file to use for a list index. </param>
    /// <param name="selectedPatternIndex"> The index of the waveform pattern in the waveform file to use for a list index. </param>
    /// <param name="frequency"> The frequency to use for a list index. </param>
    /// <param name="powerLevel"> The power level to use for a list index. </param>
    /// <param name="numberOfPackets"> The number of packets to use for a list index. </param>
    /// <param name="txPort2"> The TxPort to use for the specified  list index.</param>
    public ListModeTableEntry(WaveformFile waveformFile,
      int selectedPatternIndex, double frequency, double powerLevel, int numberOfPackets, string txPort2)
    {
      // No argument is checked; the pattern index is used as given and is only checked when
      // SelectedWaveformPattern is read.
      this.waveformFile = waveformFile;
      this.selectedPatternIndex = selectedPatternIndex;
      this.frequency = frequency;
      this.powerLevel = powerLevel;
      this.numberOfPackets = numberOfPackets;
      // The constructor sets only the string port; TxPort keeps its default value until set
      // through the property.
      this.txPort2 = txPort2;
    }
    #endregion



    #region Public properties.
    /// <summary>
    /// Gets the WaveformFile for the list index.
    /// </summary>
    public WaveformFile WaveformFile {
      get {
        return this.waveformFile;
      }
      set {
        this.waveformFile = value;
      }
    }


    /// <summary>
    /// Gets the index of the pattern within the waveform.
    /// </summary>
    public int SelectedPatternIndex {
      get {
        return this.selectedPatternIndex;
      }
      set {
        this.selectedPatternIndex = value;
      }
    }


    /// <summary>
    /// Gets the waveform pattern.
    /// </summary>
    public WaveformPattern SelectedWaveformPattern {
      get {
        // Indexes into the file's pattern list, which reads the patterns from the generator on
        // first access; an index outside the pattern count throws, and a null WaveformFile throws
        // as well.
        return this.WaveformFile.Patterns[this.SelectedPatternIndex];
      }
    }


    /// <summary>
    /// Gets the frequency used by the list index.
    /// </summary>
    public double Frequency {
      get {
        return this.frequency;
      }
      set {
        // The value is stored as given, with no range or unit check.
        this.frequency = value;
      }
    }


    /// <summary>
    /// Gets the power level used by the list index.
    /// </summary>
    public double PowerLevel {
      get {
        return this.powerLevel;
      }
      set {
        this.powerLevel = value;
      }
    }


    /// <summary>
    /// Get the number of packets used by the list index.
    /// </summary>
    public int NumberOfPackets {
      get {
        return this.numberOfPackets;
      }
      set {
        // Stored as given; zero or negative values are not rejected here.
        this.numberOfPackets = value;
      }
    }

    /// <summary>
    /// Get the TxPort used by the list index.
    /// </summary>
    public TestPort TxPort {
      get {
        return this.txPort;
      }
      set {
        // TxPort and TxPort2 are stored separately, and setting one does not change the other.
        this.txPort = value;
      }
    }

    /// <summary>
    /// Get the TxPort used by the list index.
    /// </summary>
    public string TxPort2 {
      get {
        return this.txPort2;
      }
      set {
        this.txPort2 = value;
      }
    }
    #endregion
  }
}
