/*
 * Holds a reference file name for a settings view and turns browse and apply actions into events
 * that an owner handles. Setting a new name marks it as updated and raises PropertyChanged. The
 * constructor's own subscription re-raises that as ReferenceFilePropertyChangedEvent. The Browse
 * command only raises BrowseReferenceFileEvent. ApplySettings raises DownloadReferenceFileEvent
 * when the name changed since the last apply, or when forced, provided the name is not empty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// ReferenceFileInformation
    /// </summary>
    public class ReferenceFileInformation : BindableObject, IReadApplySettings
    {
        #region constructors
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ReferenceFileInformation" /> class.
        /// </summary>
        public ReferenceFileInformation()
        {
            // The command ignores its parameter, so any choice of file is left to subscribers of
            // BrowseReferenceFileEvent.
            browseReferenceFileCommand = new DelegateCommand(parameter => BrowseReferenceFile());
            // Subscribing to its own PropertyChanged makes every change notification here also
            // reach ReferenceFilePropertyChangedEvent listeners.
            PropertyChanged += PropertyChangedHandler;
        } 

        #endregion constructors

        #region attributes
        /// <summary>
        /// Set by the ReferenceFileName setter on a real change and cleared by ApplySettings, so a
        /// repeated apply without a new name does nothing unless forced.
        /// </summary>
        private bool referenceFileNameUpdated = false;
        private DelegateCommand browseReferenceFileCommand;
        #endregion attributes

        #region parameters

        /// <summary>
        /// Gets or sets the reference file name
        /// </summary>
        [ReNaming(DisplayedText = "")]
        public string ReferenceFileName
        {
            get
            {
                return referenceFileName;
            }

            set
            {
                // Assigning an equal string leaves the updated flag alone and raises no
                // notification.
                if (referenceFileName != value)
                {
                    referenceFileName = value;
                    referenceFileNameUpdated = true;
                    OnPropertyChanged(() => ReferenceFileName);
                }
            }
        }

        /// <summary>
        /// Gets the BrowseCommand command.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Browse...")]
        public System.Windows.Input.ICommand BrowseCommand_
        {
            get
            {
                return browseReferenceFileCommand;
            }
        }
        #endregion parameters

        #region events

        private string referenceFileName = string.Empty;
        /// <summary>
        /// Events start with an empty delegate, so raising them needs no null check when nobody
        /// subscribes.
        /// </summary>
        public event PropertyChangedEventHandler ReferenceFilePropertyChangedEvent = delegate { };
        public event EventHandler BrowseReferenceFileEvent = delegate { };
        public event EventHandler DownloadReferenceFileEvent = delegate { };

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            ReferenceFilePropertyChangedEvent(this, new PropertyChangedEventArgs(referenceFileName));
        }

        /// <summary>
        /// Browse Reference File
        /// </summary>
        private void BrowseReferenceFile()
        {
            BrowseReferenceFileEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Download the reference file
        /// </summary>
        public void DownloadReferenceFile(string filename)
        {
            DownloadReferenceFileEvent(this, EventArgs.Empty);
        }

        #endregion events

        #region methods
        /// <inheritdoc/>
        public virtual void ReadSettings()
        {
            ////intentionally left empty
        }

        /// <inheritdoc/>
        public virtual void ApplyDefaultSettings()
        {
            ////intentionally left empty
        }

        /// <inheritdoc/>
        public virtual void ApplySettings(bool forceUpdate)
        {
            // Example: after setting the name to "a.csv", ApplySettings(false) downloads and
            // clears the flag. A second ApplySettings(false) does nothing, while
            // ApplySettings(true) downloads again.
            if (referenceFileNameUpdated || forceUpdate)
            {
                if (ReferenceFileName != string.Empty)
                {
                    DownloadReferenceFile(ReferenceFileName);
                }

                // Cleared even when the name is empty and no download was raised.
                referenceFileNameUpdated = false;
            }
        }

        #endregion methods        
    }
}
