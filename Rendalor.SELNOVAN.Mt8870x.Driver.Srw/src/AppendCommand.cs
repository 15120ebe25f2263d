/*
 * Defines the APP command, whose single parameter is a WirelessStandard value that travels to and
 * from the instrument as a short text token. Each token is linked to one enum value when the
 * command is built. The two-argument constructor lets the same token table be used under another
 * command keyword. The one-argument form just supplies APP.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class AppendCommand : RemoteEnumParamCommand<WirelessStandard>
    {         
        /// <summary>
        /// Chains to the named constructor, so the token table is built in one place whichever
        /// constructor a parent branch uses.
        /// </summary>
        internal AppendCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : this(remoteCommandParentBranch, "APP")
        {
        }

        /// <summary>
        /// The base constructor runs first and attaches the command to its parent under
        /// commandName, so the mappings below are added to a command that is already set up. There
        /// are 27 pairs, and no token or enum value is used twice.
        /// </summary>
        internal AppendCommand(IRemoteCommandBranch remoteCommandParentBranch, string commandName)
            : base(remoteCommandParentBranch, commandName)
        {
            // The tokens are the standard codes the instrument also returns in its auto id replies
            // (see AutoIdInformation). Each token must stay unique or parsing a reply becomes
            // ambiguous.
            this.AddEnumMapping("NONE", WirelessStandard.None);
            // Several tokens are prefixes of others (WLA of WLAC and WLAX, AUTOOFDM of
            // AUTOOFDM320). A reply must therefore be matched against the whole token, not its
            // start.
            this.AddEnumMapping("CW", WirelessStandard.CW);
            this.AddEnumMapping("WLA", WirelessStandard.WLan_A);
            this.AddEnumMapping("WLB", WirelessStandard.WLan_B);
            this.AddEnumMapping("WLG", WirelessStandard.WLan_G);
            this.AddEnumMapping("WLN", WirelessStandard.WLan_N);
            this.AddEnumMapping("WLAC", WirelessStandard.WLan_AC);
            this.AddEnumMapping("WLAX", WirelessStandard.WLan_AX);
            this.AddEnumMapping("WLBE", WirelessStandard.WLan_BE);
            this.AddEnumMapping("WLP", WirelessStandard.WLan_P);
            this.AddEnumMapping("BT", WirelessStandard.Bluetooth);
            this.AddEnumMapping("BLE", WirelessStandard.BluetoothLowEnergy);
            this.AddEnumMapping("AUTOBT", WirelessStandard.BT_Auto);
            this.AddEnumMapping("AUTODSSS", WirelessStandard.WLan_Dsss_Auto);
            this.AddEnumMapping("AUTOOFDM", WirelessStandard.WLan_Ofdm_Auto);
            this.AddEnumMapping("AUTOOFDM320", WirelessStandard.WLan_Ofdm_Auto_320MHz);
            this.AddEnumMapping("COMPMIMO", WirelessStandard.WLan_Composite_Mimo);
            this.AddEnumMapping("SEQMIMO", WirelessStandard.WLan_Sequential_Mimo);
            this.AddEnumMapping("TMIMOM", WirelessStandard.WLan_True_Mimo_M);
            this.AddEnumMapping("TMIMOS", WirelessStandard.WLan_True_Mimo_S);
            // The 80_80 tokens encode sequential (SEQ) or concurrent (CON) and SISO or true MIMO,
            // with a trailing M or S in most cases. The enum names follow the same split.
            this.AddEnumMapping("SEQ80_80SISO", WirelessStandard.Wlan_Seq_80_80_Siso);
            this.AddEnumMapping("CON80_80SISOM", WirelessStandard.Wlan_Concurrent_80_80_Siso_M);
            this.AddEnumMapping("CON80_80SISOS", WirelessStandard.Wlan_Concurrent_80_80_Siso_S);
            this.AddEnumMapping("SEQ80_80TMIMOM", WirelessStandard.Wlan_Seq_80_80_True_Mimo_M);
            this.AddEnumMapping("SEQ80_80TMIMOS", WirelessStandard.Wlan_Seq_80_80_True_Mimo_S);
            this.AddEnumMapping("CON80_80TMIMOM", WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M);
            this.AddEnumMapping("CON80_80TMIMOS", WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S);
        }
    }
}
