/*
 * Sets up the upper spectral-mask limits for the 802.11p power classes A to D in 5, 10 and 20 MHz
 * bandwidths, and reads limit values back by mask point. Each Create method appends four labelled
 * dBr limits for one bandwidth. Each per-class, per-bandwidth Initialize method builds a
 * ConfigLimitsStd80211pPowerClass and passes it, with getter and setter lambdas for four settings
 * properties, to a class helper. The helper adds that class's four default values and calls the
 * shared routine, which fills four consecutive MeasurementLimits entries starting at a running
 * index and adds them to the mask container. The index is passed by ref, so successive Initialize
 * calls take adjacent slots. The three Get...SmLimit methods turn an enum point into a position in
 * a ConfigLimitsStd and return NaN for points they do not handle.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
   using System;

   using Rendalor.SELNOVAN.SRWireless.Common;

   using Driver.Srw;

   public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
   {
      /// <summary>
      /// Appends the four upper-limit labels for the 5 MHz bandwidth, all in dBr. The offsets are
      /// 0.5, 0.55, 1 and 1.5 times the bandwidth (2.5, 2.75, 5 and 7.5 MHz). That is the same
      /// ratio set the 10 and 20 MHz methods use.
      /// </summary>
      private void Create80211pPowerClass5MHzLimits()
      {
         // Order matters here: the four limits go from nearest to farthest offset. This is the
         // same count and order of slots that Initialize80211pPowerClassLimits consumes, limit 1
         // through limit 4.
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±2.5 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±2.75 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±5 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±7.5 MHz)", "dBr"));
      }

      /// <summary>
      /// Appends the 10 MHz labels. Each offset is twice the matching 5 MHz one: 5, 5.5, 10 and 15
      /// MHz. The limits are added in the same nearest-to-farthest order.
      /// </summary>
      private void Create80211pPowerClass10MHzLimits()
      {
         // This list must stay at four entries, because each Initialize call for this bandwidth
         // advances the shared index by exactly four.
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±5 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±5.5 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±10 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±15 MHz)", "dBr"));
      }

      /// <summary>
      /// Appends the 20 MHz labels at 10, 11, 20 and 30 MHz. These are again 0.5, 0.55, 1 and 1.5
      /// times the bandwidth, in nearest-to-farthest order.
      /// </summary>
      private void Create80211pPowerClass20MHzLimits()
      {
         // If a limit is added or removed here, the four-slot layout in
         // Initialize80211pPowerClassLimits and the four UL points read by
         // Get80211pPowerClassSmLimit must change with it.
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±10 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±11 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±20 MHz)", "dBr"));
         AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (±30 MHz)", "dBr"));
      }

      /// <summary>
      /// Builds the class A, 5 MHz mask container and binds it to MeasurementLimits slots. Starting
      /// from the caller's index, it uses four slots and leaves index four higher for the next
      /// initializer.
      /// </summary>
      private void Initialize80211pPowerClassA5MHzLimits(ref int index)
      {
         // The container is kept in a field so it can be read later by position, for example
         // through Get80211pPowerClassSmLimit. The tab name, bandwidth and class passed here are
         // the only things that set it apart from the other eleven containers.
         this.maskLimits80211pPowerClassA5MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassA5MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.FiveMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.A);

         // The lambdas capture this, not the current settings object. Each later read or write
         // therefore reaches whatever object the wlan80211pPowerClassA5MHzLimits field holds at
         // that moment. The setter lambdas return the value they assigned, which fits the
         // Func<double, double> signature.
         Initialize80211pPowerClassALimits(ref index, this.maskLimits80211pPowerClassA5MHz,
                                           () => wlan80211pPowerClassA5MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassA5MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassA5MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassA5MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassA5MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassA5MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassA5MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassA5MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Same as the 5 MHz variant, but with the TenMHz bandwidth and the 10 MHz settings object.
      /// It consumes the next four slots after whatever the previous call left in index.
      /// </summary>
      private void Initialize80211pPowerClassA10MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassA10MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassA10MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.TenMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.A);

         Initialize80211pPowerClassALimits(ref index, this.maskLimits80211pPowerClassA10MHz,
                                           () => wlan80211pPowerClassA10MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassA10MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassA10MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassA10MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassA10MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassA10MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassA10MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassA10MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class A at 20 MHz: another four slots, bound to the 20 MHz settings properties, with the
      /// class A defaults of -10, -20, -28 and -40.
      /// </summary>
      private void Initialize80211pPowerClassA20MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassA20MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassA20MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.TwentyMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.A);

         Initialize80211pPowerClassALimits(ref index, this.maskLimits80211pPowerClassA20MHz,
                                           () => wlan80211pPowerClassA20MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassA20MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassA20MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassA20MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassA20MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassA20MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassA20MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassA20MHzLimits.UpperLimitMaskL4U4 = x);
      }


      /// <summary>
      /// Class B, 5 MHz. The container and slot binding are the same as for class A; only the
      /// defaults differ, through Initialize80211pPowerClassBLimits.
      /// </summary>
      private void Initialize80211pPowerClassB5MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassB5MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassB5MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.FiveMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.B);

         // The four property pairs are passed in order, limit 1 first, so slot baseIndex holds the
         // nearest-offset limit and slot baseIndex+3 the farthest.
         Initialize80211pPowerClassBLimits(ref index, this.maskLimits80211pPowerClassB5MHz,
                                           () => wlan80211pPowerClassB5MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassB5MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassB5MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassB5MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassB5MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassB5MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassB5MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassB5MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class B, 10 MHz: it takes the next four MeasurementLimits slots and binds them to the B 10
      /// MHz settings object.
      /// </summary>
      private void Initialize80211pPowerClassB10MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassB10MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassB10MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.TenMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.B);

         Initialize80211pPowerClassBLimits(ref index, this.maskLimits80211pPowerClassB10MHz,
                                           () => wlan80211pPowerClassB10MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassB10MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassB10MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassB10MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassB10MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassB10MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassB10MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassB10MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class B, 20 MHz: it takes the next four MeasurementLimits slots and binds them to the B 20
      /// MHz settings object.
      /// </summary>
      private void Initialize80211pPowerClassB20MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassB20MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassB20MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.TwentyMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.B);

         Initialize80211pPowerClassBLimits(ref index, this.maskLimits80211pPowerClassB20MHz,
                                           () => wlan80211pPowerClassB20MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassB20MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassB20MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassB20MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassB20MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassB20MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassB20MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassB20MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class C, 5 MHz. It uses the class C defaults, which are stricter at every offset than
      /// those of A and B.
      /// </summary>
      private void Initialize80211pPowerClassC5MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassC5MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassC5MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.FiveMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.C);

         // Passes limit 1 through limit 4 of the C 5 MHz settings in order, so they line up with
         // positions 0 to 3 in the container.
         Initialize80211pPowerClassCLimits(ref index, this.maskLimits80211pPowerClassC5MHz,
                                           () => wlan80211pPowerClassC5MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassC5MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassC5MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassC5MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassC5MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassC5MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassC5MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassC5MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class C, 10 MHz: it takes the next four slots of MeasurementLimits and binds them to the C
      /// 10 MHz properties.
      /// </summary>
      private void Initialize80211pPowerClassC10MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassC10MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassC10MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.TenMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.C);

         Initialize80211pPowerClassCLimits(ref index, this.maskLimits80211pPowerClassC10MHz,
                                           () => wlan80211pPowerClassC10MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassC10MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassC10MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassC10MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassC10MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassC10MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassC10MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassC10MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class C, 20 MHz: it takes the next four slots of MeasurementLimits and binds them to the C
      /// 20 MHz properties.
      /// </summary>
      private void Initialize80211pPowerClassC20MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassC20MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassC20MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.TwentyMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.C);

         Initialize80211pPowerClassCLimits(ref index, this.maskLimits80211pPowerClassC20MHz,
                                           () => wlan80211pPowerClassC20MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassC20MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassC20MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassC20MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassC20MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassC20MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassC20MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassC20MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class D, 5 MHz. It uses the strictest defaults in this file: -35, -45, -55 and -65.
      /// </summary>
      private void Initialize80211pPowerClassD5MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassD5MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassD5MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.FiveMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.D);

         // The binding is the same as for the other classes. Only the settings object and, through
         // the helper, the default values change.
         Initialize80211pPowerClassDLimits(ref index, this.maskLimits80211pPowerClassD5MHz,
                                           () => wlan80211pPowerClassD5MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassD5MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassD5MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassD5MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassD5MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassD5MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassD5MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassD5MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class D, 10 MHz: it takes the next four MeasurementLimits slots and binds them to the D 10
      /// MHz properties.
      /// </summary>
      private void Initialize80211pPowerClassD10MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassD10MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassD10MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.TenMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.D);

         Initialize80211pPowerClassDLimits(ref index, this.maskLimits80211pPowerClassD10MHz,
                                           () => wlan80211pPowerClassD10MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassD10MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassD10MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassD10MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassD10MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassD10MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassD10MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassD10MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class D, 20 MHz: it takes the next four MeasurementLimits slots and binds them to the D 20
      /// MHz properties.
      /// </summary>
      private void Initialize80211pPowerClassD20MHzLimits(ref int index)
      {
         this.maskLimits80211pPowerClassD20MHz = new ConfigLimitsStd80211pPowerClass(
            wlan80211pPowerClassD20MHzTabName,
            Rendalor.SELNOVAN.SRWireless.Common.LimitBandwidth.TwentyMHz,
            Rendalor.SELNOVAN.SRWireless.Common.Wlan80211pPowerClass.D);

         Initialize80211pPowerClassDLimits(ref index, this.maskLimits80211pPowerClassD20MHz,
                                           () => wlan80211pPowerClassD20MHzLimits.UpperLimitMaskL1U1,
                                           x => wlan80211pPowerClassD20MHzLimits.UpperLimitMaskL1U1 = x,
                                           () => wlan80211pPowerClassD20MHzLimits.UpperLimitMaskL2U2,
                                           x => wlan80211pPowerClassD20MHzLimits.UpperLimitMaskL2U2 = x,
                                           () => wlan80211pPowerClassD20MHzLimits.UpperLimitMaskL3U3,
                                           x => wlan80211pPowerClassD20MHzLimits.UpperLimitMaskL3U3 = x,
                                           () => wlan80211pPowerClassD20MHzLimits.UpperLimitMaskL4U4,
                                           x => wlan80211pPowerClassD20MHzLimits.UpperLimitMaskL4U4 = x);
      }

      /// <summary>
      /// Class A helper: it forwards everything unchanged and adds the four class A defaults. The
      /// same defaults apply at 5, 10 and 20 MHz, because the bandwidth enters only through the
      /// container and the labels.
      /// </summary>
      private void Initialize80211pPowerClassALimits(ref int index,
                                                     ConfigLimitsStd maskLimits,
                                                     Func<double> ul1LimitPropertyToRead, Func<double, double> ul1LimitPropertyToSet,
                                                     Func<double> ul2LimitPropertyToRead, Func<double, double> ul2LimitPropertyToSet,
                                                     Func<double> ul3LimitPropertyToRead, Func<double, double> ul3LimitPropertyToSet,
                                                     Func<double> ul4LimitPropertyToRead, Func<double, double> ul4LimitPropertyToSet)
      {

         // Class A defaults in limit order: -10, -20, -28, -40. Each farther offset gets a lower
         // value.
         Initialize80211pPowerClassLimits(ref index, -10.0, -20.0, -28.0, -40.0, maskLimits,
                                          ul1LimitPropertyToRead, ul1LimitPropertyToSet,
                                          ul2LimitPropertyToRead, ul2LimitPropertyToSet,
                                          ul3LimitPropertyToRead, ul3LimitPropertyToSet,
                                          ul4LimitPropertyToRead, ul4LimitPropertyToSet);
      }

      /// <summary>
      /// Class B helper: it forwards everything unchanged and adds the four class B defaults.
      /// </summary>
      private void Initialize80211pPowerClassBLimits(ref int index,
                                                     ConfigLimitsStd maskLimits,
                                                     Func<double> ul1LimitPropertyToRead, Func<double, double> ul1LimitPropertyToSet,
                                                     Func<double> ul2LimitPropertyToRead, Func<double, double> ul2LimitPropertyToSet,
                                                     Func<double> ul3LimitPropertyToRead, Func<double, double> ul3LimitPropertyToSet,
                                                     Func<double> ul4LimitPropertyToRead, Func<double, double> ul4LimitPropertyToSet)
      {
         // Class B differs from class A only in the first default, -16 instead of -10. Limits 2 to
         // 4 keep -20, -28 and -40.
         Initialize80211pPowerClassLimits(ref index, -16.0, -20.0, -28.0, -40.0, maskLimits,
                                          ul1LimitPropertyToRead, ul1LimitPropertyToSet,
                                          ul2LimitPropertyToRead, ul2LimitPropertyToSet,
                                          ul3LimitPropertyToRead, ul3LimitPropertyToSet,
                                          ul4LimitPropertyToRead, ul4LimitPropertyToSet);
      }

      /// <summary>
      /// Class C helper: it forwards everything unchanged and adds the four class C defaults.
      /// </summary>
      private void Initialize80211pPowerClassCLimits(ref int index,
                                                     ConfigLimitsStd maskLimits,
                                                     Func<double> ul1LimitPropertyToRead, Func<double, double> ul1LimitPropertyToSet,
                                                     Func<double> ul2LimitPropertyToRead, Func<double, double> ul2LimitPropertyToSet,
                                                     Func<double> ul3LimitPropertyToRead, Func<double, double> ul3LimitPropertyToSet,
                                                     Func<double> ul4LimitPropertyToRead, Func<double, double> ul4LimitPropertyToSet)
      {
         // Class C defaults: -26, -32, -40, -50. Each is lower than the class B value at the same
         // position.
         Initialize80211pPowerClassLimits(ref index, -26.0, -32.0, -40.0, -50.0, maskLimits,
                                          ul1LimitPropertyToRead, ul1LimitPropertyToSet,
                                          ul2LimitPropertyToRead, ul2LimitPropertyToSet,
                                          ul3LimitPropertyToRead, ul3LimitPropertyToSet,
                                          ul4LimitPropertyToRead, ul4LimitPropertyToSet);
      }

      /// <summary>
      /// Class D helper: it forwards everything unchanged and adds the four class D defaults.
      /// </summary>
      private void Initialize80211pPowerClassDLimits(ref int index,
                                                     ConfigLimitsStd maskLimits,
                                                     Func<double> ul1LimitPropertyToRead, Func<double, double> ul1LimitPropertyToSet,
                                                     Func<double> ul2LimitPropertyToRead, Func<double, double> ul2LimitPropertyToSet,
                                                     Func<double> ul3LimitPropertyToRead, Func<double, double> ul3LimitPropertyToSet,
                                                     Func<double> ul4LimitPropertyToRead, Func<double, double> ul4LimitPropertyToSet)
      {
         // Class D defaults: -35, -45, -55, -65. From limit 2 onward they step down by 10 at each
         // position.
         Initialize80211pPowerClassLimits(ref index, -35.0, -45.0, -55.0, -65.0, maskLimits,
                                          ul1LimitPropertyToRead, ul1LimitPropertyToSet,
                                          ul2LimitPropertyToRead, ul2LimitPropertyToSet,
                                          ul3LimitPropertyToRead, ul3LimitPropertyToSet,
                                          ul4LimitPropertyToRead, ul4LimitPropertyToSet);
      }

      /// <summary>
      /// Shared routine that fills exactly four consecutive MeasurementLimits entries and registers
      /// them in the given container. MeasurementLimits must already hold entries at index to
      /// index+3. On return, index has moved on by four. For example, a call with index 8 sets up
      /// slots 8 to 11 and returns with index 12.
      /// </summary>
      private void Initialize80211pPowerClassLimits(ref int index,
                                                    double ul1Default, double ul2Default, double ul3Default, double ul4Default,
                                                    ConfigLimitsStd maskLimits,
                                                    Func<double> ul1LimitPropertyToRead, Func<double, double> ul1LimitPropertyToSet,
                                                    Func<double> ul2LimitPropertyToRead, Func<double, double> ul2LimitPropertyToSet,
                                                    Func<double> ul3LimitPropertyToRead, Func<double, double> ul3LimitPropertyToSet,
                                                    Func<double> ul4LimitPropertyToRead, Func<double, double> ul4LimitPropertyToSet)
      {
         // Saves the start position so the same four slots can be walked a second time below,
         // while index still advances as the caller expects.
         int baseIndex = index;

         // Each entry gets its getter, its setter and its default. All other arguments are
         // identical for the four calls, so only the bound property and the default value tell the
         // slots apart.
         MeasurementLimits[index++].Initialize(1.0, ul1LimitPropertyToRead, ul1LimitPropertyToSet, 2, 0.0, -100.0, ul1Default);
         MeasurementLimits[index++].Initialize(1.0, ul2LimitPropertyToRead, ul2LimitPropertyToSet, 2, 0.0, -100.0, ul2Default);
         MeasurementLimits[index++].Initialize(1.0, ul3LimitPropertyToRead, ul3LimitPropertyToSet, 2, 0.0, -100.0, ul3Default);
         MeasurementLimits[index++].Initialize(1.0, ul4LimitPropertyToRead, ul4LimitPropertyToSet, 2, 0.0, -100.0, ul4Default);

         // Rewinds to the first slot, so the second pass adds the very entries that were just set
         // up rather than the next four.
         index = baseIndex;

         // Entries are added in slot order, so container position 0 is limit 1 and position 3 is
         // limit 4. Get80211pPowerClassSmLimit depends on this order. After the fourth Add, index
         // again equals baseIndex + 4.
         maskLimits.Add(MeasurementLimits[index++]);
         maskLimits.Add(MeasurementLimits[index++]);
         maskLimits.Add(MeasurementLimits[index++]);
         maskLimits.Add(MeasurementLimits[index++]);
      }

      /// <summary>
      /// Reads one of the four 802.11b mask limits from the container. It returns NaN for any other
      /// point instead of throwing.
      /// </summary>
      private double Get80211bSmLimit(ConfigLimitsStd limits, SmPoint point)
      {
         // The 0.0 here never reaches the caller, because every branch of the switch overwrites
         // it.
         var limit = 0.0;

         switch (point)
         {
            // Only these four points have an 802.11b limit. Every other SmPoint, L3 and U3
            // included, goes to the default branch.
            case SmPoint.L2:
            case SmPoint.L1:
            case SmPoint.U1:
            case SmPoint.U2:

               // The enum value minus one is the container position. So the lowest-valued point
               // handled here must have value 1 to read position 0. Unlike the OFDM lookup, which
               // uses the value as is, this one shifts by one.
               limit = limits[(int)point - 1].Value;
               break;

            default:

               // NaN marks "no limit for this point". Any ordered comparison with NaN is false, so
               // callers should test for it explicitly rather than compare.
               limit = double.NaN;
               break;
         }

         return limit;
      }

      /// <summary>
      /// Reads one of six OFDM mask limits. The points run from L3 to U3, and any other point gives
      /// NaN.
      /// </summary>
      private double GetOfdmSmLimit(ConfigLimitsStd limits, SmPoint point)
      {
         var limit = 0.0;

         switch (point)
         {
            case SmPoint.L3:
            case SmPoint.L2:
            case SmPoint.L1:
            case SmPoint.U1:
            case SmPoint.U2:
            case SmPoint.U3:

               // The enum's integer value is used directly as the position, so the container must
               // hold at least as many entries as the highest value among these six points plus
               // one.
               limit = limits[(int)point].Value;
               break;

            default:

               limit = double.NaN;
               break;
         }

         return limit;
      }

      /// <summary>
      /// Reads one of the four 802.11p power-class limits from a container filled by
      /// Initialize80211pPowerClassLimits. Any other point returns NaN.
      /// </summary>
      private double Get80211pPowerClassSmLimit(ConfigLimitsStd limits, SmPoint80211pPowerClass point)
      {
         var limit = 0.0;

         switch (point)
         {
            case SmPoint80211pPowerClass.UL1:
            case SmPoint80211pPowerClass.UL2:
            case SmPoint80211pPowerClass.UL3:
            case SmPoint80211pPowerClass.UL4:

               // The cast value is the container position. Since the entries were added limit 1
               // first at position 0, UL1 to UL4 must carry the values 0 to 3 for each point to
               // read its matching limit.
               limit = limits[(int)point].Value;
               break;

            default:

               // As in the other lookups, NaN stands for an unhandled point rather than a real
               // limit value.
               limit = double.NaN;
               break;
         }

         // The single return after the switch lets every case, NaN included, leave through one
         // exit.
         return limit;
      }
   }
}
