/*
 * A menu item that launches the utility tool; it is disabled with an explanatory tooltip when the
 * tool was not found on first use.
 */
using Rendalor.SELNOVAN.CombiView.Manager;

namespace Rendalor.SELNOVAN.CombiView.MT8870xManager.Menus
{
    public class ToolsMenuOpenUtilityTool : MenuComponent
    {
        public ToolsMenuOpenUtilityTool()
            : base("Utility Tool")
        {
            base.IsEnabled = UtilityTool.Installed;
            if (!base.IsEnabled)
            {
                base.ToolTipText = UtilityTool.NotInstalledText;
            }
        }

        public override bool ClickAction(bool wasChecked)
        {
            UtilityTool.Launch();
            // The incoming check state is returned unchanged.
            return wasChecked;
        }
    }
}
