// Stand-in for the outside Rendalor.SELNOVAN.CombiTest.Log library: only the members CombiView calls.
using System;

namespace Rendalor.SELNOVAN.CombiTest.Log
{
    /// <summary>
    /// A logger that writes messages and exceptions somewhere a support engineer can read them.
    /// </summary>
    public interface IBaseLogger : IDisposable
    {
        void Log(Exception exception);

        void Log(string message);
    }
}
