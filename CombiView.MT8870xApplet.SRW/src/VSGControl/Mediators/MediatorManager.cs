namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.Mediators
{
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Signleton Mediator Manager to mediate the data flow for synchronisation between all components and used to implement the system partition view
    /// </summary>
    public sealed class MediatorManager
    {  
        /// Singleton instance
        private static MediatorManager _instance = new MediatorManager();
        
        /// Mediator Collection
        private Collection<IMediator<VSGMediator>> mediatorList;

        /// Mediator Collection
        private Collection<VSGSavedSettings> vSGSavedSettingsCollection;

        /// VSG Saved settings for On Off Mediator
        private VSGSavedSettings vSGSavedSettings;

        #region Constructor

        /// <summary>
        /// Private constructor for singleton creation
        /// </summary>
        private MediatorManager()
        {
            // Runs once, from the static field initializer, so all three holders exist before any
            // caller reads them.
            this.mediatorList = new Collection<IMediator<VSGMediator>>();
            this.vSGSavedSettingsCollection = new Collection<VSGSavedSettings>();
            this.vSGSavedSettings = new VSGSavedSettings();
        }

        /// <summary>
        /// Gets the singleton Instance.
        /// </summary>
        /// <value>Instance.</value>
        public static MediatorManager getInstance
        {
            get
            {
                // Every caller gets the same instance for the whole application domain.
                return _instance;
            }
        }

        #endregion    

        /// <summary>
        /// Gets MediatorList.
        /// </summary>
        /// <value>The instance.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "The VSG WPF class already handles the collection and there is too many call for this propertyso it require more time to fix this warning")]
        public Collection<IMediator<VSGMediator>> MediatorList
        {
            get
            {
                // The live collection is returned, so additions and removals by any caller are
                // seen by every user of the singleton.
                return this.mediatorList;
            }
        }

        /// <summary>
        /// Gets VSGSettingsNode.
        /// </summary>
        /// <value>The instance.</value>
        public Collection<VSGSavedSettings> VSGSettingsNode
        {
            get
            {
                return this.vSGSavedSettingsCollection;
            }
        }

        /// <summary>
        /// Gets and sets VSG On Off Settings.
        /// </summary>
        /// <value>The vSGSettingsNode instance.</value>
        public VSGSavedSettings VSGSettingsNodeUpdate
        {
            get
            {
                return this.vSGSavedSettings;
            }

            set
            {
                // The current settings are replaced even when no stored entry matches the serial.
                this.vSGSavedSettings = value;
                // Only the first entry with an equal ModuleSerial is replaced, and later
                // duplicates keep their old value. A serial with no match leaves the collection
                // unchanged. With a null value and a non-empty collection, reading ModuleSerial
                // throws NullReferenceException after the field has already been set.
                for (int i = 0; i < this.VSGSettingsNode.Count; i++)
                {
                    if (this.VSGSettingsNode[i].ModuleSerial == this.vSGSavedSettings.ModuleSerial)
                    {
                        this.VSGSettingsNode[i] = this.vSGSavedSettings;
                        break;
                    }
                }
            }
        }
    }
}
