/*
 * Builds and caches one applet object per instrument identity. It checks framework,
 * instrument-manager, license and firmware requirements, then wires the path-loss, capture
 * configuration, capture control, result, diagnostics, error reporting, signal-generator,
 * reference-file and power-profile components around one driver object. Create looks the
 * instrument's Identity up in a static dictionary and constructs a new applet only when none is
 * registered, so repeated calls share the same components and state. Collection-change events from
 * the capture configuration are re-raised through this object, and Dispose tears the components
 * down and removes the dictionary entry.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Rendalor.SELNOVAN.CombiTest.Log;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.ReferencFileGenerator;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.CapturePowerProfile;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
  public class SRWApplet : BindableObject, IDisposable, INotifyCollectionChanged
  {
    public bool recalculate;

    /// <summary>
    /// Static, so every applet shares it. It is replaced by each constructor that gets past the
    /// framework check, and LogException depends on at least one constructor having reached that
    /// assignment.
    /// </summary>
    private static IBaseLogger appletLogger;
    /// <summary>
    /// Starts as an empty delegate, so CaptureConfigCollectionChanged can invoke it without a null
    /// check even when nothing has subscribed.
    /// </summary>
    private NotifyCollectionChangedEventHandler collectionChanged = delegate { };

    private Mt8870xSrw mt8870xSrw;
    private CaptureConfig captureConfig;
    private CaptureControl captureControl;
    private ResultControl resultControl;
    private PathLossControl pathLossControl;
    private Diagnostics diagnostics;
    private SrwErrorReporter errorReporter;
    private VsgControl vsgControl;
    private ReferenceFileGenerator referenceFileGeneratorControl;
    private CapturePowerProfileControl capturePowerProfileControl;    
    private Version srwApplicationVersion;
    private bool disposed;

    #region SRWApplet
    /// <summary>
    /// Private constructor prevents instantiation by user
    /// </summary>
    private SRWApplet(Mt8870xSrw mt8870xSrw)
    {
      this.mt8870xSrw = mt8870xSrw;

      // Runs before anything is sent to the instrument. On failure the constructor returns early,
      // leaving Options and every component field null, and Create still caches that half-built
      // object.
      RequirementsAreOK = CheckFrameworkAndInstrumentManagerVersions();
      if (RequirementsAreOK == false)
      {
        return;
      }

      // Clears the instrument status and error queue, then switches to the native command language
      // before the queries and settings below are issued.
      this.mt8870xSrw.Diagnostics.WriteAsync("*CLS");
      this.mt8870xSrw.System.Language = Mt8870x.Driver.Types.RemoteLanguageMode.Native;
      if (this.mt8870xSrw.System.ErrCount > 0)
      {
        SystemErrorList errorItemList = this.mt8870xSrw.System.AllErrors;
      }

      // Runs before the application is switched to short-range wireless, which happens on the next
      // statement.
      SetRFOperatingModeToNormal();

      this.mt8870xSrw.Instrument.Application = Mt8870x.Driver.Types.ApplicationType.ShortRangeWireless;

      string INSTRUMENT_VERS_QUERY = "STAT:SRW:VERS?";
      string versionString = this.mt8870xSrw.Diagnostics.Query(INSTRUMENT_VERS_QUERY);
      // Version(string) throws if the reply is not two to four dot-separated numbers; that
      // exception leaves the constructor, so Create adds nothing to the dictionary.
      srwApplicationVersion = new Version(versionString);
      WlanSTATSRWVERS.OptionCheckTB_160MHzSet(srwApplicationVersion);

      appletLogger = new ApplicationEventLogger("CVViewers", "CombiView", false);

      // In the MT8870A and MT8860A, sometimes after the processor
      // has been upgraded, an unlicensed SRW Application (MX887002A)
      // will be reported as being installed.
      CreateAndCheckOptions();

      // Must follow CreateAndCheckOptions, because the version check reads Options. A missing
      // license throws from the previous call instead of returning false.
      RequirementsAreOK = ReadAndCheckSrwApplicationVersion();
      if (RequirementsAreOK == false)
      {
        return;
      }

      // Order matters: CaptureConfig and VsgControl take PathLossControl, CaptureControl takes
      // CaptureConfig, and the result, error-reporter, reference-file and power-profile components
      // take both config and control, so each must exist before the next is built.
      CreatePathLossControl();
      CreateCaptureConfiguration();
      CreateCaptureControl();
      CreateResultControl();
      CreateDiagnostics();
      CreateErrorReporter();
      CreateVsgControl();
      CreateReferenceFileGeneratorControl();
      CreateCapturePowerProfileControl();
    }

    /// <summary>
    /// Creats an instance of SRWApplet, or reuses one
    /// of already been created for the selected instrument.
    /// </summary>
    /// <param name="mt8870xSrw">Instrument on which to load the applet.</param>
    /// <returns>SRW Applet for selected instrument.</returns>
    public static SRWApplet Create(Mt8870xSrw mt8870xSrw)
    {
      SRWApplet applet = null;

      // Keyed on Identity equality. A second call for the same instrument returns the cached
      // applet even if its RequirementsAreOK is false; only Dispose removes the entry.
      if (srwApplets.TryGetValue(mt8870xSrw.Identity, out applet) == false)
      {
        applet = new SRWApplet(mt8870xSrw);
        srwApplets.Add(mt8870xSrw.Identity, applet);
      }

      return applet;
    }

    /// <summary>
    /// Explicit accessors forward subscriptions to the private delegate field, which is raised
    /// whenever the capture configuration reports a change.
    /// </summary>
    public event NotifyCollectionChangedEventHandler CollectionChanged
    {
      add { this.collectionChanged += value; }
      remove { this.collectionChanged -= value; }
    }

    public Version SrwApplicationVersion
    {
      get { return srwApplicationVersion; }
    }

    public CaptureControl CaptureControl
    {
      get { return captureControl; }
    }

    public CaptureConfig CaptureConfig
    {
      get { return captureConfig; }
    }

    public ResultControl ResultControl
    {
      get { return resultControl; }
    }

    public PathLossControl PathLossControl
    {
      get { return pathLossControl; }
    }

    public Diagnostics Diagnostics
    {
      get { return diagnostics; }
    }

    public SrwErrorReporter ErrorReporter
    {
      get { return errorReporter; }
    }

    public VsgControl VsgControl
    {
      get { return vsgControl; }
    }

    public ReferenceFileGenerator ReferenceFileGeneratorControl
    {
      get { return referenceFileGeneratorControl; }
    }

    public CapturePowerProfileControl CapturePowerProfileControl
    {
      get { return capturePowerProfileControl; }
    }

    public Mt8870xSrw Mt8870xSrw
    {
      get { return mt8870xSrw; }
    }
    /// <summary>
    /// Assigned only in CreateAndCheckOptions, so it stays null when the framework or
    /// instrument-manager check fails.
    /// </summary>
    internal Mt8870xOptions Options { get; private set; }
    internal bool RequirementsAreOK { get; private set; }

    /// <summary>
    /// This static method logs the message and exception to a log file.
    /// </summary>
    /// <param name="message">string message that is relevant for the caller and will be logged</param>
    /// <param name="ex">exception to be logged</param>
    public static void LogException(string message, Exception ex)
    {
      // Produces the caller's message, a blank line, "Exception Message:" with the whole
      // inner-exception chain, another blank line, then "Stack Trace:" and the trace of the
      // outermost exception only.
      StringBuilder sb = new StringBuilder();

      sb.AppendLine(message);
      sb.AppendLine();
      sb.AppendFormat("Exception Message: {0}", GetExceptionMessage(ex));
      sb.AppendLine();

      sb.AppendLine();
      sb.AppendLine("Stack Trace:");
      sb.Append(ex.StackTrace);

      appletLogger.Log(sb.ToString());
    }

    public void Reset()
    {
      mt8870xSrw.Reset();
    }
    #endregion SRWApplet

    #region IDisposable
    /// <summary>
    /// Standard dispose pattern: the managed teardown runs once, and finalization is suppressed
    /// because nothing is left for a finalizer to release.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    public void SaveConfigToFile(string filePath)
    {
      captureConfig.Save(filePath);
    }

    /// <summary>
    /// SaveConfigToFile does not check this itself, so callers are expected to ask first; it
    /// returns false whenever the configuration reports invalid settings.
    /// </summary>
    public bool CanSaveConfigToFile()
    {
      return !captureConfig.HasInvalidSettings;
    }

    public void ReadConfigFromFile(string filePath)
    {
      captureConfig.Restore(filePath);
    }

    #region Protected
    /// <summary>
    /// The disposed flag makes repeated calls no-ops. The event is unhooked first so the
    /// configuration cannot forward changes through a half-disposed applet.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!disposed)
      {
        if (disposing)
        {
          if (captureConfig != null)
          {
            captureConfig.CollectionChanged -= CaptureConfigCollectionChanged;
          }

          if (captureControl != null)
            captureControl.Dispose();

          if (resultControl != null)
            resultControl.Dispose();

          if (captureConfig != null)
            captureConfig.Dispose();

          if (errorReporter != null)
            errorReporter.Dispose();

          if (vsgControl != null)
            vsgControl.Dispose();

          if (capturePowerProfileControl != null)
            capturePowerProfileControl.Dispose();

          if (mt8870xSrw != null)
          {
            // Removing the entry before disposing the driver means the next Create for this
            // instrument builds a fresh applet instead of returning this disposed one.
            srwApplets.Remove(mt8870xSrw.Identity);
            mt8870xSrw.Dispose();
          }
        }

        disposed = true;
      }
    }
    #endregion

    #region Private
    /// <summary>
    /// Gets the full text from <paramref name="ex"/> that includes
    /// the exception message and the inner exception messages, if any.
    /// </summary>
    private static string GetExceptionMessage(Exception ex)
    {
      // Recurses down the InnerException chain, joining messages with CRLF; for an outer "A"
      // wrapping inner "B" the result is "A\r\nB".
      string message = ex.Message;

      if (ex.InnerException != null)
      {
        return message + "\r\n" + GetExceptionMessage(ex.InnerException);
      }
      else
      {
        return message;
      }
    }
    
    private bool CheckFrameworkAndInstrumentManagerVersions()
    {
      // Version.CompareTo returns a negative value when the running entry assembly is older than
      // required; for example, installed 2.1 against required 2.2 shows the error dialog and
      // returns false.
      System.Version curCombiViewFwVersion = Assembly.GetEntryAssembly().GetName().Version;

      if (curCombiViewFwVersion.CompareTo(AppletRequirement.RequiredFrameworkVersion) < 0)
      {
        StringBuilder msg = new StringBuilder();
        msg.AppendFormat("The SRW applet cannot be launched because it requires version {0} or later of the CombiView framework.", AppletRequirement.RequiredFrameworkVersion.ToString());
        msg.AppendLine();
        msg.AppendFormat("The installed version is {0}.", curCombiViewFwVersion.ToString());
        MsgBoxService dlg = new MsgBoxService();
        dlg.ShowError("Incompatible CombiView Framework", msg.ToString());
        return false;
      }

      // Reads through the Mt8870xSrw property, which returns the field set at the start of the
      // constructor, so that assignment must come before this check.
      System.Version curInstrumentManagerVersion = Mt8870xSrw.Identity.InstrumentManager.Version;

      if (curInstrumentManagerVersion.CompareTo(AppletRequirement.RequiredInstrumentManagerVersion) < 0)
      {
        StringBuilder msg = new StringBuilder();
        msg.AppendFormat("The SRW applet cannot be launched because it requires version {0} or later of the MT8870A Instrument Manager.", AppletRequirement.RequiredInstrumentManagerVersion.ToString());
        msg.AppendLine();
        msg.AppendFormat("The installed version is {0}.", curInstrumentManagerVersion.ToString());
        MsgBoxService dlg = new MsgBoxService();
        dlg.ShowError("Incompatible MT8870A Instrument Manager", msg.ToString());
        return false;
      }

      return true;
    }

    /// <summary>
    /// Only instruments whose major version is 2 or more are touched, and the mode is written only
    /// when it differs from Normal; any unparsable version string leaves the mode unchanged.
    /// </summary>
    private void SetRFOperatingModeToNormal()
    {
      // MT8870A Version looks something like '01.23 SPO' or '01.23'
      // MT8860A Version looks something like 'Version 1.23'
      Match match = Regex.Match(mt8870xSrw.Identity.Version, @"(?<Major>\d+)(\.\d+)+.*");

      if (match.Success == false)
      {
        return;
      }

      int majorVersion;
      bool parseOK = int.TryParse(match.Groups["Major"].Value, out majorVersion);

      if (parseOK == false)
      {
        return;
      }

      if (majorVersion < 2)
      {
        return;
      }

      if (mt8870xSrw.System.RF.RFOperatingMode == RFMode.Normal)
      {
        return;
      }

      mt8870xSrw.System.RF.RFOperatingMode = RFMode.Normal;
    }

    private bool ReadAndCheckSrwApplicationVersion()
    {
      string INSTRUMENT_VERS_QUERY = "STAT:SRW:VERS?";
      string versionString = mt8870xSrw.Diagnostics.Query(INSTRUMENT_VERS_QUERY);
      srwApplicationVersion = new Version(versionString);
      WlanSTATSRWVERS.OptionCheckTB_160MHzSet(srwApplicationVersion);

      Version requiredVersion = AppletRequirement.RequiredSrwApplicationVersion;
      // Effectively takes the larger of the base requirement and the 802.11p-support version when
      // that option is on; with the option off the base requirement stands.
      if (Options.Wlan80211pTxMeasurementsOptionOn && requiredVersion.CompareTo(AppletRequirement.SrwApplicationHas80211pSupportVersion) < 0)
      {
        requiredVersion = AppletRequirement.SrwApplicationHas80211pSupportVersion;
      }

      // Only real instruments are checked against the firmware version; any other identity type
      // passes regardless of the reported version.
      if (Mt8870xSrw.Identity.Type == InstrumentType.Real)
      {
        if (srwApplicationVersion.CompareTo(requiredVersion) < 0)
        {
          StringBuilder msg = new StringBuilder();
          msg.AppendFormat("The SRW applet cannot be launched because it requires version {0:d2}.{1:d3}.{2:d4}.{3:d3} or later of the SRW Application to be installed on the MT887000A.", requiredVersion.Major, requiredVersion.Minor, requiredVersion.Build, requiredVersion.Revision);
          msg.AppendLine();
          msg.AppendFormat("The installed version is {0:d2}.{1:d3}.{2:d4}.{3:d3}.", srwApplicationVersion.Major, srwApplicationVersion.Minor, SrwApplicationVersion.Build, srwApplicationVersion.Revision);
          MsgBoxService dlg = new MsgBoxService();
          dlg.ShowError("Incompatible SRW Application Firmware", msg.ToString());
          return false;
        }
      }

      return true;
    }

    private void CreateCaptureControl()
    {
      captureControl = new CaptureControl(mt8870xSrw, captureConfig, this);
    }

    private void CreateCaptureConfiguration()
    {
      captureConfig = new CaptureConfig(mt8870xSrw, PathLossControl, Options, SrwApplicationVersion);
      captureConfig.CollectionChanged += CaptureConfigCollectionChanged;
    }

    private void CaptureConfigCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      collectionChanged(sender, e);
    }

    private void CreateResultControl()
    {
      resultControl = new ResultControl(captureConfig, captureControl);
    }

    private void CreatePathLossControl()
    {
      pathLossControl = new PathLossControl(mt8870xSrw);
    }

    private void CreateVsgControl()
    {
      vsgControl = new VsgControl( mt8870xSrw, Applet.VSG.VsgSynchronizationManager.Instance, this.PathLossControl );
    }

    private void CreateReferenceFileGeneratorControl()
    {
      referenceFileGeneratorControl = new ReferenceFileGenerator(Mt8870xSrw, this.CaptureConfig, this.CaptureControl);
    }

    private void CreateCapturePowerProfileControl()
    {
      capturePowerProfileControl = new CapturePowerProfileControl(Mt8870xSrw, this.CaptureConfig, this.CaptureControl);
    }

    private void CreateDiagnostics()
    {
      diagnostics = new Diagnostics(mt8870xSrw);
    }

    private void CreateErrorReporter()
    {
      errorReporter = new SrwErrorReporter(captureConfig, captureControl);
    }

    /// <summary>
    /// This method creates the Options object that wraps
    /// the options that are on in the instrument.
    /// If any of the required options are not on, an
    /// exception is raised.
    /// </summary>
    private void CreateAndCheckOptions()
    {
      // Builds one error text from two independent checks. A missing application license alone
      // names that license, missing measurement options alone asks for one or more of the listed
      // ones, and both together chain the two lists.
      Options = new Mt8870xOptions(mt8870xSrw);

      string error = "The SRW applet cannot be launched because ";
      string solution = string.Empty;


      if (!Options.SrwApplicationPresent)
      {
        error += "the following license is required:";
        solution = "SRW Application (MX887002A)";
      }

      // Reached only when all seven measurement options are off; any single one being on skips the
      // license list entirely.
      if (   !Options.AveragePowerAndFrequencyTxMeasurementsOptionOn
          && !Options.Wlan80211agbnTxMeasurementsOptionOn
          && !Options.Wlan80211acTxMeasurementsOptionOn
          && !Options.Wlan80211axTxMeasurementsOptionOn
          && !Options.Wlan80211beTxMeasurementsOptionOn
          && !Options.Wlan80211pTxMeasurementsOptionOn
          && !Options.BluetoothTxMeasurementsOptionOn)
      {
        if (!string.IsNullOrEmpty(solution))
        {
          solution += "\r\n\r\ntogether with one or more of the following licenses:\r\n\r\n";
        }
        else
        {
          error += "one or more of the following licenses are required:";
        }

        solution += "SRW Average Power and Frequency Measurements (MX887050A)" +
                    "\r\nSRW WLAN 802.11b/g/a/n Tx Measurements (MX887030A)" +
                    "\r\nSRW WLAN 802.11ac Tx Measurements (MX887031A)" + 
                    "\r\nSRW WLAN 802.11p Tx Measurements (MX887032A)" +
                    "\r\nSRW WLAN 802.11ax Tx Measurements (MX887033A)" +
                    "\r\nSRW Bluetooth Tx Measurements (MX887040A)";
      }

      // Throwing here leaves the constructor, so Create neither returns nor caches an applet for
      // this instrument.
      if (!string.IsNullOrEmpty(solution))
      {
        throw new InvalidOperationException(string.Format("{0}\r\n\r\n{1}", error, solution));
      }
    }
    #endregion Private
    #endregion // IDisposable

    #region Static member variables
    /// <summary>
    /// One static map shared by every applet, holding one entry per instrument Identity from Create
    /// until Dispose.
    /// </summary>
    private static Dictionary<Identity, SRWApplet> srwApplets = new Dictionary<Identity, SRWApplet>();
    #endregion
  }
}
