/*
 * Exception reporting that a named measurement produced no results; it is public so callers can
 * catch it, while only this assembly can construct it.
 */
using System;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  public class NoResultsException : Exception
  {
		internal NoResultsException (string measurementName) : base (string.Format ("No results were obtained for the {0} measurement.", measurementName))
    {
      //NOOP
    }
  }
}
