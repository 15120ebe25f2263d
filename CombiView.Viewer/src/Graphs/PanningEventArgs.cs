/*
 * Describes one panning step, a direction with its distance. The parameterless constructor instead
 * marks the end of panning as Completed with Delta 0.0.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    internal sealed class PanningEventArgs : EventArgs
    {
        #region Constructors (2)

        public PanningEventArgs(PanningAction action, double delta)
        {
            this.Action = action;
            this.Delta = delta;
        }

        public PanningEventArgs()
        {
            this.Action = PanningAction.Completed;
            this.Delta = 0.0;
        }

        #endregion Constructors

        #region Properties (2)

        public PanningAction Action { get; private set; }

        public double Delta { get; private set; }

        #endregion Properties
    }
}
