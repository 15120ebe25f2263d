/*
 * Defines the Cellular applet's tree nodes. CellularNode writes help text that lists the supported
 * standards and creates its viewer panel through PanelSelector from the node's base info and the
 * requested identity. Each derived node keeps that panel creation unchanged and only replaces the
 * help text with its own one-line description. Every constructor passes its arguments to the base
 * unchanged, and canBeLaunched defaults to true throughout.
 */
using System;
using System.Text;
using System.Windows;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Interfaces;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Manager
{
    //
    // Launch nodes
    //

    internal class CellularNode : Rendalor.SELNOVAN.CombiView.MT8870x.Common.Manager.BaseNode
    {
        /// <summary>
        /// All arguments go straight to BaseNode; this constructor only sets the help text, which
        /// derived constructors later replace.
        /// </summary>
        public CellularNode( string name
                          , string guid
                          , string description
                          , AppletInformation parentAppletInfo
                          , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // The intro sentence is followed by two AppendLine calls: the first ends the intro
            // line and the second adds a blank line. Then each standard gets its own line.
            HelpText = new StringBuilder(@"The Cellular Applet provides tools for testing cellular wireless interfaces " +
                                         "implementing the following standards (option-dependent):");
                        HelpText.AppendLine();
                        HelpText.AppendLine(); // 2 line breaks
                        HelpText.AppendLine("WCDMA");
                        HelpText.AppendLine("CDMA2000");
                        HelpText.AppendLine("EV-DO");
                        HelpText.AppendLine("GSM");
                        HelpText.AppendLine("LTE");
                        HelpText.AppendLine("TD-SCDMA");
                        HelpText.AppendLine("NR");
                        HelpText.AppendLine("NB-IoT");
                        HelpText.AppendLine("Category M");
                        HelpText.AppendLine("LTEV2X");
        }

        /// <summary>
        /// Every node in this file inherits this override, so all of them create their panel
        /// through PanelSelector.Create with their own AppletNodeBaseInfo and the given identity.
        /// </summary>
        override protected IViewer OnPanelCreate(Identity id)
        {
            return PanelSelector.Create(AppletNodeBaseInfo, id);
        }
    }

    /// <summary>
    /// Node for the applet's shared tools; its one-sentence help text replaces the list of
    /// standards inherited from CellularNode.
    /// </summary>
    internal class CommonNode : CellularNode
    {
        public CommonNode( string name
                        , string guid
                        , string description
                        , AppletInformation parentAppletInfo
                        , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // This assignment runs after the CellularNode constructor, so the new builder discards
            // the list of standards written there.
            HelpText = new StringBuilder(@"This node provides common tools for the Cellular Applet.");


        }

    }

    /// <summary>
    /// Spectrum Monitor entry; it differs from CellularNode only in its help text.
    /// </summary>
    internal class SpectrumMonitorNode : CellularNode
    {
        public SpectrumMonitorNode(string name, string guid, string description, AppletInformation parentAppletInfo, bool canBeLaunched = true)
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text; the panel still comes from
            // CellularNode.OnPanelCreate.
            HelpText = new StringBuilder(@"Double-click this node to launch the Spectrum Monitor.");
        }
    }

    /// <summary>
    /// WCDMA entry; like the nodes below it, it only overrides the help text.
    /// </summary>
    internal class WcdmaNode : CellularNode
    {
        public WcdmaNode( string name
                        , string guid
                        , string description
                        , AppletInformation parentAppletInfo
                        , bool canBeLaunched = true)
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // The new builder replaces the standards list built by the base constructor.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing WCDMA.");


        }
    }

    /// <summary>
    /// CDMA2000 entry, built the same way as WcdmaNode.
    /// </summary>
    internal class CDMA2000Node : CellularNode
   {
        public CDMA2000Node( string name
                           , string guid
                           , string description
                           , AppletInformation parentAppletInfo
                           , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for CDMA2000.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing CDMA2000.");


        }
  }

    /// <summary>
    /// EV-DO entry, built the same way as the other standard nodes.
    /// </summary>
    internal class EvdoNode : CellularNode
    {
        public EvdoNode( string name
            , string guid
            , string description
            , AppletInformation parentAppletInfo
            , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for EV-DO.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing EV-DO.");


        }
    }

    /// <summary>
    /// GSM entry, built the same way as the other standard nodes.
    /// </summary>
    internal class GsmNode : CellularNode
    {
        public GsmNode( string name
            , string guid
            , string description
            , AppletInformation parentAppletInfo
            , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for GSM.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing GSM.");


        }
    }
    
    
    /// <summary>
    /// Entry whose help text names LTE; it has no other members.
    /// </summary>
    internal class LteFddNode : CellularNode
    {
        public LteFddNode( string name
            , string guid
            , string description
            , AppletInformation parentAppletInfo
            , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for LTE.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing LTE.");

        }
    }


    /// <summary>
    /// TD-SCDMA entry, built the same way as the other standard nodes.
    /// </summary>
    internal class TdScdmaNode : CellularNode
    {
        public TdScdmaNode( string name
                          , string guid
                          , string description
                          , AppletInformation parentAppletInfo
                          , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for TD-SCDMA.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing TD-SCDMA.");
        }
    }


    /// <summary>
    /// NR entry, built the same way as the other standard nodes.
    /// </summary>
    internal class NRNode : CellularNode
    {
        public NRNode( string name
                          , string guid
                          , string description
                          , AppletInformation parentAppletInfo
                          , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for NR.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing NR.");
        }
    }


    /// <summary>
    /// NB-IoT entry, built the same way as the other standard nodes.
    /// </summary>
    internal class NBiotNode : CellularNode
    {
        public NBiotNode( string name
                          , string guid
                          , string description
                          , AppletInformation parentAppletInfo
                          , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for NB-IoT.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing NB-IoT.");

        }
    }

    /// <summary>
    /// Category M entry, built the same way as the other standard nodes.
    /// </summary>
    internal class CatM1Node : CellularNode
    {
        public CatM1Node( string name
                          , string guid
                          , string description
                          , AppletInformation parentAppletInfo
                          , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for Category M.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing Category M.");
        }
    }

    /// <summary>
    /// LTEV2X entry, built the same way as the other standard nodes.
    /// </summary>
    internal class Ltev2xNode : CellularNode
    {
        public Ltev2xNode( string name
                          , string guid
                          , string description
                          , AppletInformation parentAppletInfo
                          , bool canBeLaunched = true )
            : base(name, guid, description, parentAppletInfo, canBeLaunched)
        {
            // Replaces the inherited help text with a single line for LTEV2X.
            HelpText = new StringBuilder(@"Double-click this node to lauch the viewer for testing LTEV2X.");

        }
    }
}
