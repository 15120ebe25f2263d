using System;
using systemFile = System.IO;
using xmlPath = System.Xml;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.PathLoss
{
    /// <summary>
    /// Encapsulates the forced use of SCPI dialect instead of VSE or NCAP.
    ///
    /// This class is a temporary work around until NCAP comes out where the default dialect  is settable via VISA.
    /// 
    /// The only way to use this class is to create an instance with a using statement. The ends the life of that object
    /// at the }.  When the object is destroyed, the Dispose() method of this class is called to return the default
    /// language to whatever it is at the start of construction.
    /// 
    ///using (new SCPI())
    ///{
    ///    string sres = VisaMain.Query("*IDN?");
    ///    // Handle the results of the above Query here.
    ///    // All other MS control commands by VisaMain would also be done with dialect forced SCPI here.
    ///}
    ///
    /// or
    /// 
    ///SCPI cnt;  // Declare a variable the refereces this object. (Must  be of the class type.
    ///try
    ///{
    ///    cnt = new SCPI();   // Construct the object forcing SCPI dielect.
    ///    // Do whatever else you need to do to interface with the MS.
    ///}
    ///finally
    ///{
    ///  if (cnt != null)
    ///      ((IDisposable)(cnt)).Dispose();
    ///}
    /// 
    /// </summary>
    public class SCPI : IDisposable
    {
        /// <summary>
        /// Restores the previous VisaMain language on Dispose. Instances that overlap restore in
        /// reverse order, so they must nest strictly; VisaMain.SystemLanguage is shared global
        /// state.
        /// </summary>
        private bool _disposed;
        VisaMain.eLanguage oldLang;

        /// <summary>
        /// Constructor
        /// Saves the current VISA setting and forces it to the SCPI dialect.
        /// </summary>
        public SCPI()
        {
            // Load current language being using with VISA class.
            this.oldLang = VisaMain.SystemLanguage;

            // Set language for internal processing to be Native/SCPI.
            if (this.oldLang != VisaMain.eLanguage.SCPI)
                VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;
            // If the language was already SCPI nothing is changed, and Dispose then leaves it
            // untouched.
            this._disposed = false;
        }

        /// <summary>
        /// Return to the language setting that existed prior to the constructor being called.
        /// This method is called  via the using statement to destruct the variable.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        protected virtual void Dispose(bool disposing)
        {
            // Repeated Dispose calls are ignored, so the saved language is restored at most once.
            if (!this._disposed)
            {
                if (disposing)
                {
                    // Get rid of managed resources.
                    if (this.oldLang != VisaMain.eLanguage.SCPI)
                        VisaMain.SystemLanguage = oldLang;
                }

                this._disposed = true;
            }
        }
    }
}
