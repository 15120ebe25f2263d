/*
 * Menu entry that inverts its checked state on each click and raises ToggleSimulationMode with the
 * new state, so subscribers can turn simulation on or off.
 */
using System;
using Rendalor.SELNOVAN.CombiView.Manager;
using Rendalor.SELNOVAN.CombiView.Manager.Common;

namespace Rendalor.SELNOVAN.CombiView.Manager.UI
{
    public class SimulationModeMenu : MenuEntryPoint
    {
        public SimulationModeMenu()
            : base("Tools", "&Simulation Mode")
        { }

        /// <summary>
        /// The menu item is checked when <paramref name="simulationEnabled"/> is true.
        /// </summary>
        public SimulationModeMenu(bool simulationEnabled)
            : base("Tools", "&Simulation Mode", simulationEnabled)
        { }

        public event EventHandler<ToggleSimulationModeEventArgs> ToggleSimulationMode;

        /// <summary>
        /// Toggles simulation mode on/off
        /// </summary>
        public override bool ClickAction(bool wasChecked)
        {
            // Handlers get the inverted state, matching the value returned: clicking an unchecked
            // item (false) reports true.
            OnToggleSimulationMode(this, new ToggleSimulationModeEventArgs(!wasChecked));
            return !wasChecked;
        }
     

        private void OnToggleSimulationMode(object sender, ToggleSimulationModeEventArgs e)
        {
            // A local copy keeps a handler removed between check and call from causing a null
            // invoke.
            var handler = ToggleSimulationMode;
            if (handler != null) handler(this, e);
        }
    }
}
