/*
 * Builds the C2K "Spurious Emission" segment with two drop-down selectors. RB gets a fixed list of
 * three bandwidths and starts on the first one. Band Class is filled from the VisaC2k band-class
 * constants, and its starting selection is whatever VisaC2k.GetBand() returns when the segment is
 * constructed.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.C2k
{
    class SegmentSem : BaseSegment
    {
        public SpecificAnalysisControl BandClass { get; set; }

        public SpecificAnalysisControl RB { get; set; }

        public SegmentSem()
            : base("Spurious Emission")
        {
            RB = Ar2ComboBox.Create( "RB" );
            ExSpecificAnalysisControl.AddItems( RB, "30kHz", "1MHz", "1.23MHz" );
            // The first item is "30kHz", so that is the starting RB.
            ExSpecificAnalysisControl.SelectFirstItem( RB );

            BandClass = Ar2ComboBox.Create( "Band Class" );
            // The constants run from BC_0 to BC_21 but skip BC_17, so the list has 21 entries.
            ExSpecificAnalysisControl.Fill( BandClass,
                   VisaC2k.BAND_CALASS_BC_0,
                   VisaC2k.BAND_CALASS_BC_1,
                   VisaC2k.BAND_CALASS_BC_2,
                   VisaC2k.BAND_CALASS_BC_3,
                   VisaC2k.BAND_CALASS_BC_4,
                   VisaC2k.BAND_CALASS_BC_5,
                   VisaC2k.BAND_CALASS_BC_6,
                   VisaC2k.BAND_CALASS_BC_7,
                   VisaC2k.BAND_CALASS_BC_8,
                   VisaC2k.BAND_CALASS_BC_9,
                   VisaC2k.BAND_CALASS_BC_10,
                   VisaC2k.BAND_CALASS_BC_11,
                   VisaC2k.BAND_CALASS_BC_12,
                   VisaC2k.BAND_CALASS_BC_13,
                   VisaC2k.BAND_CALASS_BC_14,
                   VisaC2k.BAND_CALASS_BC_15,
                   VisaC2k.BAND_CALASS_BC_16,
                   VisaC2k.BAND_CALASS_BC_18,
                   VisaC2k.BAND_CALASS_BC_19,
                   VisaC2k.BAND_CALASS_BC_20,
                   VisaC2k.BAND_CALASS_BC_21
          );
            // Matching uses the display text of the entries against GetBand().ToString(). The
            // selector therefore follows whatever that call reports at construction time, and a
            // later change of band is not picked up here.
            ExSpecificAnalysisControl.SelectItemByDisplayText( BandClass, VisaC2k.GetBand().ToString() );
        }
    }
}
