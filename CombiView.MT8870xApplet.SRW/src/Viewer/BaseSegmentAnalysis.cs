/*
 * Wraps a capture segment as an analysis entry, building capture settings and one settings object
 * per channel type around that same segment, plus packet capture settings for any name other than
 * "CW". The segment's Enabled flag seeds IsEnabled, and a handler on this instance's own
 * PropertyChanged writes later IsEnabled changes back to the segment, so the two stay in step.
 * SetParentViewer and HideGraphicalResultWindows walk the Tests collection and forward only to
 * entries that are BaseTestConfiguration. Dispose detaches that handler and disposes every
 * settings object it created, once.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public abstract class BaseSegmentAnalysis : AnalysisSettings
    {
        /// <summary>
        /// The segment passed to the constructor; every settings object below is built around this
        /// same instance.
        /// </summary>
        private CaptureSegment captureSegment;
        private SRWViewer parentViewer;
        private CaptureSegmentSettings captureSegmentSettings;
        /// <summary>
        /// Stays null when the name is "CW", so any use of it, including in Dispose, must check for
        /// null first.
        /// </summary>
        private CapturePacketSegmentSettings capturePacketSegmentSettings;
        private ChannelASettings channelASettings;
        private ChannelBSettings channelBSettings;
        private ChannelGSettings channelGSettings;
        private ChannelNSettings channelNSettings;
        private ChannelPSettings channelPSettings;
        private ChannelBTSettings channelBTSettings;
        private ChannelALLSettings channelALLSettings;
        private ChannelOFDMSettings channelOFDMSettings;
        /// <summary>
        /// Set after the first Dispose call so that later calls do nothing.
        /// </summary>
        private bool disposed;

        protected BaseSegmentAnalysis(string name, CaptureSegment captureSegment)
            : base(name, false)
        {
            // The analysis takes on the segment's identity, so both share one UniqueIdentity
            // value.
            base.UniqueIdentity = captureSegment.UniqueIdentity;
            this.captureSegment = captureSegment;

            // Create the settings for the segment
            this.captureSegmentSettings = new CaptureSegmentSettings(captureSegment);
            this.channelASettings = new ChannelASettings(captureSegment);
            this.channelBSettings = new ChannelBSettings(captureSegment);
            this.channelGSettings = new ChannelGSettings(captureSegment);
            this.channelNSettings = new ChannelNSettings(captureSegment);
            this.channelPSettings = new ChannelPSettings(captureSegment);
            this.channelBTSettings = new ChannelBTSettings(captureSegment);
            this.channelALLSettings = new ChannelALLSettings(captureSegment);
            this.channelOFDMSettings = new ChannelOFDMSettings(captureSegment);

            // A CW segment has no packet settings
            if (name != "CW")
            {
                // The name check is an exact, case-sensitive string comparison, so only the name
                // "CW" skips creating these settings.
                this.capturePacketSegmentSettings =
                    new CapturePacketSegmentSettings(captureSegment as CapturePacketSegment);
            }

            // The handler is attached before IsEnabled is seeded, so if that assignment raises an
            // "IsEnabled" notification, the handler copies the same value back to the segment.
            base.PropertyChanged += this.PropertyChangedHandler;
            base.IsEnabled = this.CaptureSegment.Enabled;
        }

        /// <summary>
        /// Gets the capture segment.
        /// </summary>
        public CaptureSegment CaptureSegment
        {
            get { return this.captureSegment; }
        }

        /// <summary>
        /// Gets the parent viewer.
        /// </summary>
        public SRWViewer ParentViewer
        {
            get
            {
                return this.parentViewer;
            }
            private set
            {
                this.parentViewer = value;
                // Raises a notification naming ParentViewer, so bindings to it refresh when
                // SetParentViewer runs.
                this.OnPropertyChanged(() => this.ParentViewer);
            }
        }

        public CaptureSegmentSettings CaptureSegmentSettings
        {
            get { return this.captureSegmentSettings; }
        }

        public ChannelASettings ChannelASettings
        {
            get { return this.channelASettings; }
        }

        public ChannelBSettings ChannelBSettings
        {
            get { return this.channelBSettings; }
        }

        public ChannelGSettings ChannelGSettings
        {
            get { return this.channelGSettings; }
        }

        public ChannelNSettings ChannelNSettings
        {
            get { return this.channelNSettings; }
        }

        public ChannelPSettings ChannelPSettings
        {
            get { return this.channelPSettings; }
        }

        public ChannelBTSettings ChannelBTSettings
        {
            get { return this.channelBTSettings; }
        }

        public ChannelALLSettings ChannelALLSettings
        {
            get { return this.channelALLSettings; }
        }

        public ChannelOFDMSettings ChannelOFDMSettings
        {
            get { return this.channelOFDMSettings; }
        }

        public CapturePacketSegmentSettings CapturePacketSegmentSettings
        {
            get { return this.capturePacketSegmentSettings; }
        }

        /// <summary>
        /// Nothing is applied at this level; the call reports success every time.
        /// </summary>
        public override bool ApplySettings()
        {
            return true;
        }

        /// <summary>
        /// Hides the graphical result windows of all tests.
        /// </summary>
        public void HideGraphicalResultWindows()
        {
            // Entries that are not BaseTestConfiguration are skipped without error.
            foreach (ITestConfiguration testSet in this.Tests)
            {
                BaseTestConfiguration configuration = testSet as BaseTestConfiguration;
                if (configuration != null)
                {
                    configuration.HideGraphicalResultWindows();
                }
            }
        }

        /// <summary>
        /// Sets the parent viewer of this instance and of its measurements.
        /// </summary>
        /// <param name="parentViewer">The parent viewer.</param>
        public void SetParentViewer(SRWViewer parentViewer)
        {
            // Setting the property raises its change notification before the viewer is passed on
            // to the measurements of each test.
            this.ParentViewer = parentViewer;

            foreach (ITestConfiguration testSet in this.Tests)
            {
                BaseTestConfiguration configuration = testSet as BaseTestConfiguration;
                if (configuration != null)
                {
                    configuration.SetMeasurementsParentViewer(parentViewer);
                }
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Guards against a second call, which would otherwise dispose the settings objects
            // again.
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Detached first, so IsEnabled changes after this point no longer reach the
                    // segment.
                    base.PropertyChanged -= this.PropertyChangedHandler;

                    this.CaptureSegmentSettings.Dispose();
                    // Null for a "CW" segment, because the constructor never creates it there.
                    if (this.CapturePacketSegmentSettings != null)
                    {
                        this.CapturePacketSegmentSettings.Dispose();
                    }

                    this.ChannelASettings.Dispose();
                    this.ChannelBSettings.Dispose();
                    this.ChannelGSettings.Dispose();
                    this.ChannelNSettings.Dispose();
                    this.ChannelPSettings.Dispose();
                    this.ChannelBTSettings.Dispose();
                    this.ChannelALLSettings.Dispose();
                    this.ChannelOFDMSettings.Dispose();
                }

                // The base class is disposed whether or not managed resources were released above.
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of this instance.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only IsEnabled is mirrored; for example, setting IsEnabled to false sets
            // CaptureSegment.Enabled to false.
            if (e.PropertyName == "IsEnabled")
            {
                this.CaptureSegment.Enabled = base.IsEnabled;
            }
        }
    }
}
