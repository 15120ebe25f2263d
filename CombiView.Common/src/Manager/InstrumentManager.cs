using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.Instrument;

namespace Rendalor.SELNOVAN.CombiView.Manager
{
    /// <summary>
    /// The base class used for implementing CombiView manager interfaces.
    /// </summary>
    public abstract class InstrumentManager : IHelper, IManagerMenu
    {
        #region Member Variablels

        private string name;
        private string description;
        private string companyName;
        private string instrumentModel;
        /// <summary>
        /// Holds only instruments accepted by InstrumentIsInUse; derived managers read and change
        /// it through InstrumentsInUse.
        /// </summary>
        private List<Identity> instrumentsInUse;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the InstrumentManaager class.
        /// </summary>
        /// <param name="name">The name of the manager.</param>
        /// <param name="description">A description of the manager.</param>
        /// <param name="companyName">The company name of the instruments managed.</param>
        /// <param name="instrumentModel">The model of the instrument managed.</param>
        protected InstrumentManager(string name, string description, string companyName, string instrumentModel)
        {
            // The four descriptive values are stored as given, with no null or empty check; the
            // error messages and properties report them unchanged.
            this.name = name;
            this.description = description;
            this.companyName = companyName;
            this.instrumentModel = instrumentModel;
            this.instrumentsInUse = new List<Identity>();
        }

        #endregion

        #region IManager - Properties

        /// <summary>
        /// Gets the name of the manager.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// Gets the description of the manager.
        /// </summary>
        public string Description
        {
            get
            {
                return this.description;
            }
        }

        /// <summary>
        /// Gets the company name of the instruments managed by the manager.
        /// </summary>
        public string CompanyName
        {
            get
            {
                return this.companyName;
            }
        }

        /// <summary>
        /// Gets the model of the instrument managed by the manager.
        /// </summary>
        public string InstrumentModel
        {
            get
            {
                return this.instrumentModel;
            }
        }

        /// <summary>
        /// Gets the version of the manager.
        /// </summary>
        public Version Version
        {
            get
            {
                // Read from the assembly of the concrete derived type, not this base class, so
                // each manager reports the version of its own assembly.
                return Assembly.GetAssembly(this.GetType()).GetName().Version;
            }
        }

        /// <summary>
        /// Gets a list of the connected instruments managed by this manager.
        /// </summary>
        public virtual ReadOnlyCollection<Identity> ConnectedInstruments
        {
            get
            {
                // The base returns a new empty collection on each call, so InstrumentIsInUse
                // rejects every instrument until a derived class overrides this.
                return new ReadOnlyCollection<Identity>(new Collection<Identity>());
            }
        }

        /// <summary>
        /// Gets a set of menu enties that define what menus are supported by the manager,
        /// where they should be displayed and whether the details about each menu item
        /// such as the name and whether they should be checked in the UI.
        /// </summary>
        public virtual ReadOnlyCollection<MenuEntryPoint> GetMenus
        {
            get
            {
                // Returns null rather than an empty collection, so callers must check for null
                // before enumerating menus.
                return null;
            }
        }

        /// <summary>
        /// Gets a collection of the instruments that are in use.
        /// </summary>
        protected ICollection<Identity> InstrumentsInUse
        {
            get
            {
                return this.instrumentsInUse;
            }
        }

        #endregion

        #region IManagerMenu - Methods

        /// <summary>
        /// Gets a helper dialog for the specified instrument.
        /// </summary>
        /// <param name="instrument">The instrument to get a helper for.</param>
        /// <returns>A helper dialog for the instrument.</returns>
        public virtual UserControl GetHelper(Identity instrument)
        {
            return null;
        }

        /// <summary>
        /// Gets a piece of user interface that displays information about the
        /// specified instrument
        /// </summary>
        /// <param name="instrument">The instrument to have its information displayed.</param>
        /// <returns>A piece of user interface that displays information about the instrument.</returns>
        public virtual UserControl GetInstrumentInfo(Identity instrument)
        {
            return null;
        }

        #endregion

        #region IMeasurementInstrumentManager - Methods

        /// <summary>
        /// Initializes the manager using the information and implementations
        /// provided in the IInitialization interface.
        /// </summary>
        public abstract void Initialize(IManagerConfig managerConfig);

        /// <summary>
        /// Tells the manager that an instrument is now in use.
        /// </summary>
        /// <param name="instrument">The instrument that is now in use.</param>
        public virtual void InstrumentIsInUse(Identity instrument)
        {
            // Membership uses Contains on the collection returned by ConnectedInstruments, so
            // equality follows whatever equality Identity defines.
            if (!this.ConnectedInstruments.Contains(instrument))
            {
                string msg = string.Format(
                    "The {0} {1} {2} is not a connected instrument of the {3} {4} manager.",
                    instrument.Company,
                    instrument.Model,
                    instrument.Serial,
                    this.CompanyName,
                    this.InstrumentModel);
                
                throw new ArgumentException(msg, "instrument");
            }

            // No duplicate check here: marking the same instrument twice adds it twice, and each
            // entry then needs its own InstrumentIsNoLongerInUse call.
            this.instrumentsInUse.Add(instrument);
        }

        /// <summary>
        /// Tells the manager that an instrument is no longer in use.
        /// </summary>
        /// <param name="instrument">The instrument that is no longer in use.</param>
        public virtual void InstrumentIsNoLongerInUse(Identity instrument)
        {
            // An instrument may still be released after it has been disconnected; only the in-use
            // record is checked here.
            if (!this.instrumentsInUse.Contains(instrument))
            {
                string msg = string.Format(
                    "The {0} {1} {2} is not recorded as being in use.",
                    instrument.Company,
                    instrument.Model,
                    instrument.Serial);

                throw new ArgumentException(msg, "instrument");
            }

            // List.Remove takes out only the first matching entry, so one call undoes only one
            // InstrumentIsInUse call.
            this.instrumentsInUse.Remove(instrument);
        }

        #endregion
    }
}
