using Rendalor.SELNOVAN.CombiTest.Log;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Collections;
using Rendalor.SELNOVAN.CombiView.Extensions;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Manager.Common;
using Rendalor.SELNOVAN.CombiView.Manager.Tree;
using Rendalor.SELNOVAN.Instrument;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Rendalor.SELNOVAN.CombiView.Manager
{
    /// <summary>
    /// Singleton communication link between CombiView and the Manager Plug-Ins
    /// </summary>
    public sealed partial class Control
        : IDisposable
    {
        #region Class Constants

        /// <summary>
        /// folder containing the Manager Plug-In DLLs
        /// </summary>
        private static readonly String AssemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Applets folder
        /// </summary>
        private static readonly String AppletFolder = Path.Combine(AssemblyFolder, "Applets");

        #endregion

        #region Class Fields

        /// <summary>
        /// Guards the applet and instrument collections shared between the discovery worker threads
        /// and callers reading them. Each worker holds it for its whole run, so readers wait until
        /// a discovery finishes.
        /// </summary>
        private object lockObject = new object();

        #region Singleton Stuff

        /// <summary>
        /// Lazy instance created for singleton thread safety
        /// </summary>
        private static readonly Lazy<Control> ControlInstance = new Lazy<Control>(() =>
                {
                    // Lazy<T> with its default mode runs this factory at most once, even if
                    // several threads read Instance at the same time.
                    return new Control();
                });

        /// <summary>
        /// Initializes a new instance of the <see cref="Control"/> class. 
        /// Singleton constructor that initializes the extension assemblies.
        /// </summary>
        private Control()
        {
            // Created here, so Applets and AppletNodes return empty views before the first
            // discovery instead of failing on null.
            this.appletDictionary = new Dictionary<string, AppletEntryPoint>();
            this.appletNodeDictionary = new Dictionary<Guid, BaseAppletNode>();

            // The logger is the only thing Dispose releases.
            this.logger = new ApplicationEventLogger("CVPlugInSystem", "CombiView", false);
        }

        /// <summary>
        /// Gets the singleton instance of the Control class.
        /// </summary>
        /// <returns>The singleton instance of the Control class.</returns>
        public static Control Instance
        {
            get
            {
                return ControlInstance.Value;
            }
        }

        #endregion


        #region Logging 

        /// <summary>
        /// Logging capability for this Manager class.
        /// </summary>
        private IBaseLogger logger;
        #endregion

        #region Disposing

        /// <summary>
        /// Implementation of IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of the classes managed resources
        /// </summary>
        /// <param name="disposing">value used to specify if the code should dispose of the managed objects or not.</param>
        private void Dispose(bool disposing)
        {
            // There is no finalizer in this class, so this method is only reached from Dispose().
            if (disposing)
            {
                this.logger.Dispose();
            }
        }
        #endregion


          #endregion
    }
}
