using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Maps each WirelessStandard value to its instrument token; a value with no entry here cannot
    /// be sent or parsed.
    /// </summary>
    internal class AppendCommand : RemoteEnumParamCommand<WirelessStandard>
    {         
        internal AppendCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch, "APP")
        {
            // Tokens do not follow the enum names: "WLA" maps to Dsss, "WLN" to Ht, "WLAC" to Vht,
            // "WLAX" to Hew, "WLBE" to Eht and "WLP" to Hep. Each token must stay unique or
            // parsing a reply becomes ambiguous.
            this.AddEnumMapping("NONE", WirelessStandard.None);
            this.AddEnumMapping("CW", WirelessStandard.Cw);
            this.AddEnumMapping("WLA", WirelessStandard.Dsss);
            this.AddEnumMapping("WLB", WirelessStandard.Bdsss);
            this.AddEnumMapping("WLG", WirelessStandard.Gdsss);
            this.AddEnumMapping("WLN", WirelessStandard.Ht);
            this.AddEnumMapping("WLAC", WirelessStandard.Vht);
            this.AddEnumMapping("WLAX", WirelessStandard.Hew);
            this.AddEnumMapping("WLBE", WirelessStandard.Eht);
            this.AddEnumMapping("WLP", WirelessStandard.Hep);
            this.AddEnumMapping("BT", WirelessStandard.Bt);
            this.AddEnumMapping("BLE", WirelessStandard.Ble);
            this.AddEnumMapping("AUTOBT", WirelessStandard.AutoBt);
            this.AddEnumMapping("AUTODSSS", WirelessStandard.AutoDsss);
            this.AddEnumMapping("AUTOOFDM", WirelessStandard.AutoOfdm);
            // "AUTOOFDM320" is kept as its own entry apart from "AUTOOFDM".
            this.AddEnumMapping("AUTOOFDM320", WirelessStandard.AutoOfdm320);
            this.AddEnumMapping("COMPMIMO", WirelessStandard.CompMimo);
            this.AddEnumMapping("SEQMIMO", WirelessStandard.SeqMimo);
            this.AddEnumMapping("TMIMOM", WirelessStandard.TMimoM);
            this.AddEnumMapping("TMIMOS", WirelessStandard.TMimoS);
            // The 80+80 entries combine sequential or concurrent mode with SISO or TMIMO; the
            // trailing M or S is part of the token and must match exactly.
            this.AddEnumMapping("SEQ80_80SISO", WirelessStandard.Seq80_80SISO);
            this.AddEnumMapping("CON80_80SISOM", WirelessStandard.Con80_80SISOM);
            this.AddEnumMapping("CON80_80SISOS", WirelessStandard.Con80_80SISOS);
            this.AddEnumMapping("SEQ80_80TMIMOM", WirelessStandard.Seq80_80TMimoM);
            this.AddEnumMapping("SEQ80_80TMIMOS", WirelessStandard.Seq80_80TMimoS);
            this.AddEnumMapping("CON80_80TMIMOM", WirelessStandard.Con80_80TMimoM);
            this.AddEnumMapping("CON80_80TMIMOS", WirelessStandard.Con80_80TMimoS);
        }
    }
}
