/*
 * Node names that PanelSelector compares against the name of the requested applet node.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.Manager
{
    internal class NodeNameTable
    {
        public const string Vsg = "Vector Signal Generator";

        public const string Applet = "Vector Signal Generator Applet";
    }
}
