using System;
using System.Diagnostics.CodeAnalysis;

using System.Collections.Generic;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
  /// <summary>
  /// This class represents a waveform file stored in the generator's mass memory or arbitrary waveform memory.
  /// </summary>
  public class WaveformFile
  {
    private string relativeFilePath;
    private string fileName;
    private List<WaveformPattern> patterns;
    private ReadOnlyCollection<WaveformPattern> readOnlyPatternsCollection;
    private WaveformFileInformation fileInformation;
    private WaveformFileLocation location;
    private Mt8870xSrw mt8870xSrw;

    /// <summary>
    /// Constructs the instance.
    /// </summary>
    /// <param name="relativeFilePath"> The relative file path of the waveform file. </param>
    /// <param name="fileName"> The file name of the waveform file. </param>
    /// <param name="location"> The location of the waveform file. </param>
    /// <param name="mt8870xSrw"> The object to use for communication with the generator. </param>
    internal WaveformFile(string relativeFilePath, string fileName, WaveformFileLocation location, Mt8870xSrw mt8870xSrw) {
      this.relativeFilePath = relativeFilePath;
      this.fileName = fileName;
      this.location = location;
      this.mt8870xSrw = mt8870xSrw;
    }

    #region Public properties.
    /// <summary>
    /// Gets the relative file path of the waveform file.
    /// </summary>
    public string RelativeFilePath {
      get {
        return this.relativeFilePath;
      }
    }

  
    /// <summary>
    /// Gets the file name.
    /// </summary>
    public string FileName {
      get {
        return this.fileName;
      }
    }


    /// <summary>
    /// A zero waveform file is made of only zero-bits. Such files are used to provide a first
    /// settling out before slots. A zero waveform file is a waveform file which starts with 'zero'.
    /// </summary>
    public bool IsZeroWaveform {
      get {
        // Matching is case-insensitive on the file name only, so "Zero_x" and "ZERO" both count,
        // while a file whose folder starts with zero but whose name does not is not a zero
        // waveform.
        return this.FileName.ToLower().StartsWith("zero");
      }
    }


    /// <summary>
    /// Gets the number of patterns in the waveform file.
    /// </summary>
    public int NumberOfPatterns {
      get {
        // The patterns are read from the generator on first use only, so the first call costs
        // several instrument queries and later calls return the cached count.
        if (this.patterns == null) {
          this.ReadWaveformPatterns();
        }
        return this.patterns.Count;
      }
    }


    /// <summary>
    /// Gets the patterns in the waveform file.
    /// </summary>
    public ReadOnlyCollection<WaveformPattern> Patterns {
      get {
        //Read waveform patterns if not already done
        if (this.patterns == null) {
          this.ReadWaveformPatterns();
        }

        //Create the read-only wrapper collection if not already created.
        if (this.readOnlyPatternsCollection == null) {
          // The wrapper is a live view over the cached list, so one instance is created and
          // reused; callers cannot add or remove patterns through it.
          this.readOnlyPatternsCollection = new ReadOnlyCollection<WaveformPattern>(this.patterns);
        }

        return this.readOnlyPatternsCollection;
      }
    }

    
    /// <summary>
    /// Gets the waveform file information.
    /// </summary>
    public WaveformFileInformation FileInformation {
      get {
        if (this.fileInformation == null) {
          // Created lazily and cached; it is built from the relative path and the file name as
          // they were when the file was constructed.
          this.fileInformation = new WaveformFileInformation(this.FileName, this.RelativeFilePath,this.mt8870xSrw);
        }
        return this.fileInformation;
      }
    }
    #endregion


    #region Private methods.
    /// <summary>
    /// Reads the waveform patterns in the waveform file.
    /// </summary>
    private void ReadWaveformPatterns() {
      // The list is assigned before any query, so if the generator reports zero patterns, or a
      // query throws part way, the cache stays set and the file is not read again.
      this.patterns = new List<WaveformPattern>();

      //Surround the filename with quotationmarks
      //since failure to do so may result in command error -161.
      string filename = string.Format("\"{0}\"", this.RelativeFilePath);

      // Any location other than mass memory is treated as arbitrary waveform memory, which is
      // queried through a different command group.
      if (this.location == WaveformFileLocation.massMemory) {
        this.ReadMassMemoryWaveformPatterns(filename);
      } else {
        this.ReadArbMemoryWaveformPatterns(filename);
      }
    }


    /// <summary>
    /// Reads the pattern names of the specified waveform file.
    /// </summary>
    /// <param name="filename"> The file name. </param>
    private void ReadMassMemoryWaveformPatterns(string filename) {
      //Count the number of patterns in the waveform file..
      int numberOfPatterns = int.Parse(this.mt8870xSrw.Vsg.Arb.File.PatternCount(filename), System.Globalization.CultureInfo.InvariantCulture);
      if (numberOfPatterns == 0) {
        return;	//The file contains no patterns. Nothing to do.
      }

      // Pattern positions sent to the generator are one-based, so position i + 1 is asked for; the
      // returned ID, not the position, is then used to look up the name.
      for (int i = 0; i < numberOfPatterns; i++) {
        //Get the pattern ID..
        int patternID = this.mt8870xSrw.Vsg.Arb.File.PatternNumber(filename, i + 1);

        //Add the pattern to the collection..
        string patternName = this.mt8870xSrw.Vsg.Arb.File.PatternName(filename, patternID);
        // The generator returns the name in quotation marks; they are removed so the stored name
        // is the bare text, for example "\"Slot1\"" becomes "Slot1".
        patternName = patternName.Replace("\"", String.Empty);
        this.patterns.Add(new WaveformPattern(patternName, patternID));
      }
    }


    /// <summary>
    /// Reads the pattern names of the specified waveform file.
    /// </summary>
    /// <param name="filename"> The file name. </param>
    private void ReadArbMemoryWaveformPatterns(string filename) {
      //Count the number of patterns in the waveform file..
      int numberOfPatterns = int.Parse(this.mt8870xSrw.Vsg.Arb.Waveform.PatternCount(filename), System.Globalization.CultureInfo.InvariantCulture);
      if (numberOfPatterns == 0) {
        return;	//The file contains no patterns. Nothing to do.
      }

      // Same one-based position to ID to name sequence as for mass memory, using the waveform
      // memory commands.
      for (int i = 0; i < numberOfPatterns; i++) {
        //Get the pattern ID..
        int patternID = this.mt8870xSrw.Vsg.Arb.Waveform.PatternNumber(filename, i + 1);

        //Add the pattern to the collection..
        string patternName = this.mt8870xSrw.Vsg.Arb.Waveform.PatternName(filename, patternID);
        // Quotation marks are stripped here as well so names from both memories look the same.
        patternName = patternName.Replace("\"", String.Empty);
        this.patterns.Add(new WaveformPattern(patternName, patternID));
      }
    }
    #endregion
  }
}
