/*
 * Holds three GUID strings as constants. ZWave and ZWAVE differ only by letter case and hold
 * different values.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Manager
{
    class NodeGuidTable
    {
        public const string Sample = "9F72B19B-70D6-4063-961D-FBBFAA4F8AB3";
        public const string ZWave   = "3A777AC4-46C9-4C0D-909A-C90E7EE62790";
        public const string ZWAVE    = "E577BAF4-1167-43C0-85FB-4EBE7C9089F7";
        
    }
}
