namespace Rendalor.SELNOVAN.CombiView.Viewer
{
    using System;
    using Rendalor.SELNOVAN.CombiView.Interfaces;
    using Rendalor.SELNOVAN.Instrument;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// This class is used to uniquely identify a viewer window. 
    /// It is composed of the following CombiView values :
    ///     1. Applet's Identity
    ///     2. Instrrument's Identity
    /// <remarks>
    /// It is returned as output from the  function LaunchViewer(). 
    /// see brief section of the Launcher class for more 
    /// information on the parameters that this method expects.
    /// </remarks>
    /// </summary>
    public class ViewerKey
    {
        private Guid appletIdentity;
        private Identity instrument;

        /// <summary>
        /// Consructor to initialize the 2 unique identification values of an viewer window.
        /// </summary>
        /// <param name="appletInfo">An object of type IAppletInfo.</param>
        /// <param name="instrument">An object of type Identity.</param>
        public ViewerKey(IAppletInfo appletInfo, Identity instrument)
        {
            // Guid is a value type, so the applet identity is copied now and later changes on
            // appletInfo do not affect the key.
            appletIdentity = appletInfo.Identity;
            this.instrument = instrument;
        }

        /// <summary>
        /// A safe equals operator == check for 2 views.
        /// </summary>
        /// <param name="x">First object of ViewerKey.</param>
        /// <param name="y">Second object of ViewerKey.</param>
        /// <returns>Does a deep compare on the object. 
        /// both the Applet and Instrument ID would need to 
        /// be the same for the ViewerKey object for the 2 
        /// viewers to be equal.</returns>
        public static bool operator ==(ViewerKey x, ViewerKey y)
        {
            //First make sure none of the object are NULL
            if ((object)x == null || (object)y == null)
    		{
		        // Two null keys are equal; a null key never equals a non-null one.
		        return (object)x == (object)y;
		    }

		    //Objects of different types cannot be the same.
		    if (x.GetType()!=y .GetType())
		    {
		        // A key of a derived type never equals a base ViewerKey, even when both hold the
		        // same values.
		        return false;
		    }

            // Instrument equality follows Identity's == operator.
            return ((x.appletIdentity == y.appletIdentity) && (x.instrument == y.instrument));
        }

        /// <summary>
        /// A safe not equals operator != check for 2 views.
        /// </summary>
        /// <param name="x">First object of ViewerKey.</param>
        /// <param name="y">Second object of ViewerKey.</param>
        /// <returns>Does a deep compare on the object. 
        /// either the Applet or Instrument ID would need to 
        /// be different for the ViewerKey object for the 2 
        /// viewers to be not equal.</returns>
        public static bool operator !=(ViewerKey x, ViewerKey y)
        {
            // Negating == makes null != null return false.
            return !(x == y);
        }

        /// <summary>
        /// Compares this key with another object using the == operator.
        /// </summary>
        /// <param name="obj">A reference to the object to compare with</param>
        /// <returns>True if obj is a ViewerKey equal to this one.</returns>
        public override bool Equals(object obj)
        {
            // An obj that is not a ViewerKey casts to null and so compares false.
            return this == obj as ViewerKey;
        }

        /// <summary>
        /// Returns a hashcode consistent with Equals.
        /// </summary>
        /// <returns>The hashcode formed from the 2 unique IDs of the viewer object.</returns>
        [SuppressMessage("Microsoft.Design", "CA1065:DoNotRaiseExceptionsInUnexpectedLocations")]
        public override int GetHashCode()
        {
            // Throws if the key was built with a null instrument; the attribute above suppresses
            // the analysis warning for that.
            return appletIdentity.GetHashCode() ^ instrument.GetHashCode();
        }
    }
}
