/*
 * Exception type whose constructors are internal, so only this assembly can create it, though any
 * caller can catch it.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BlrOverlayException : Exception
    {
        internal BlrOverlayException(string message)
            : base(message)
        { }

        /// <summary>
        /// Keeps the causing exception as InnerException.
        /// </summary>
        internal BlrOverlayException(string message, Exception innerException)
            : base(message, innerException)
        { }
    }
}
