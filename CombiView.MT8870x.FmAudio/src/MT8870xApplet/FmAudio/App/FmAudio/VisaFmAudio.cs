/*
 * Moves FM audio test settings and results between a PanelFmAudio screen and the instrument, using
 * SCPI-style query and set commands through VisaMain. LoadSettings queries the instrument and
 * fills the panel's segments. SendParameters reads the panel and writes the matching commands
 * back. ReadFundamentlResults clears the result rows, then refills them from fetch queries. All of
 * them read the static IsX02Enabled flag, which LoadX02Enabled sets and which decides whether the
 * audio routing, Tx audio and Rx audio parts take part; SetStandard opens the connection and
 * selects the FM audio system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using System.Text.RegularExpressions;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    /// <summary>
    /// Has only static members, so every panel passed in shares the same flag and the same VisaMain
    /// calls. Each load, send and read method takes the panel as its argument and works on its
    /// segments directly. Nothing but the flag is kept here between calls.
    /// </summary>
    class VisaFmAudio
    {
        /// <summary>
        /// Backing field for IsX02Enabled. It starts false and changes only through the property,
        /// which LoadX02Enabled sets. The load, send, read and status methods all test it, so its
        /// value at the moment of each call picks which commands are issued.
        /// </summary>
        private static bool _IsX02Enabled = false;
        public static bool IsX02Enabled
        {
            get { return _IsX02Enabled; }
            set { _IsX02Enabled = value; }
        }

        #region LoadSettings

        /// <summary>
        /// Fills the common-settings segment in a fixed order: audio and RF roles (flag on only),
        /// then the two connection ports, then the audio interface and I2S options (flag on only).
        /// The DUT choice is derived from the audio port selector after it has been set, so the
        /// role query must stay ahead of the DUT line.
        /// </summary>
        private static void _LoadCommonSettings(PanelFmAudio panel)
        {
            SegmentCommonSettings x = panel.SegCommonSettings;
            if (IsX02Enabled) 
            {
                x.AudioPortSelector.SelectByValue(ExString.QStr(":ROUT:PORT:AUD:ROLE?"));
                // When the selector's value is OUTPUT, the DUT selector gets the transmitter text;
                // any other selected value gives the receiver text. The test uses the selector's
                // SelectedValue, not the raw reply.
                string dutSelectDisplayText = x.AudioPortSelector.SelectedValue().Equals("OUTPUT") ? "FM Transmitter" : "FM Receiver";
                x.DutSelector.SelectByDisplayText(dutSelectDisplayText);
                x.RfTestPortSelector.SelectByValue(ExString.QStr(":ROUT:PORT:RF:ROLE?"));
            }

            // The reply list's first entry is used as the input port and the second as the output
            // port, so the reply must hold at least two entries.
            var ports = ExString.QStrList(":ROUT:PORT:CONN:DIR?", 300);
            // Both ports are selected here by value through PortEx.ToPort, and again below by
            // display text built from the same raw tokens. The display-text selection runs last.
            ExSpecificAnalysisControl.SelectItemByValue(x.FMInputPort, PortEx.ToPort(ports[0]));
            ExSpecificAnalysisControl.SelectItemByValue(x.FMOutputPort, PortEx.ToPort(ports[1]));

            //Avoid crashing when setting Port per device. (MT8870005)
            string textPort1 = "";
            string textPort2 = "";
            // Maps raw port tokens to combo texts by model number. The first two model numbers
            // know PORT1 to PORT4, and any other token falls back to Port 1. The third model
            // number also accepts PORT5 to PORT12 and OFF. For any other model number, both texts
            // stay empty.
            if (panel.MODEL_NUMBER == "MU887000A" || panel.MODEL_NUMBER == "MU887001A")
            {
                // Example: a reply of PORT3,PORT1 gives textPort1 = Port 3 and textPort2 = Port 1.
                // A reply token of PORT7 is not listed for these models and becomes Port 1.
                switch (ports[0])
                {
                    case "PORT1":
                        textPort1 = "Port 1";
                        break;
                    case "PORT2":
                        textPort1 = "Port 2";
                        break;
                    case "PORT3":
                        textPort1 = "Port 3";
                        break;
                    case "PORT4":
                        textPort1 = "Port 4";
                        break;
                    default:
                        textPort1 = "Port 1";
                        break;
                }

                switch (ports[1])
                {
                    case "PORT1":
                        textPort2 = "Port 1";
                        break;
                    case "PORT2":
                        textPort2 = "Port 2";
                        break;
                    case "PORT3":
                        textPort2 = "Port 3";
                        break;
                    case "PORT4":
                        textPort2 = "Port 4";
                        break;
                    default:
                        textPort2 = "Port 1";
                        break;
                }
            }
            else if (panel.MODEL_NUMBER == "MU887002A")
            {
                // Same mapping, extended to twelve ports, with OFF mapped to the text Off. Tokens
                // must match exactly in upper case, so port7 would fall to the default Port 1.
                switch (ports[0])
                {
                    case "PORT1":
                        textPort1 = "Port 1";
                        break;
                    case "PORT2":
                        textPort1 = "Port 2";
                        break;
                    case "PORT3":
                        textPort1 = "Port 3";
                        break;
                    case "PORT4":
                        textPort1 = "Port 4";
                        break;
                    case "PORT5":
                        textPort1 = "Port 5";
                        break;
                    case "PORT6":
                        textPort1 = "Port 6";
                        break;
                    case "PORT7":
                        textPort1 = "Port 7";
                        break;
                    case "PORT8":
                        textPort1 = "Port 8";
                        break;
                    case "PORT9":
                        textPort1 = "Port 9";
                        break;
                    case "PORT10":
                        textPort1 = "Port 10";
                        break;
                    case "PORT11":
                        textPort1 = "Port 11";
                        break;
                    case "PORT12":
                        textPort1 = "Port 12";
                        break;
                    case "OFF":
                        textPort1 = "Off";
                        break;
                    default:
                        textPort1 = "Port 1";
                        break;
                }

                switch (ports[1])
                {
                    case "PORT1":
                        textPort2 = "Port 1";
                        break;
                    case "PORT2":
                        textPort2 = "Port 2";
                        break;
                    case "PORT3":
                        textPort2 = "Port 3";
                        break;
                    case "PORT4":
                        textPort2 = "Port 4";
                        break;
                    case "PORT5":
                        textPort2 = "Port 5";
                        break;
                    case "PORT6":
                        textPort2 = "Port 6";
                        break;
                    case "PORT7":
                        textPort2 = "Port 7";
                        break;
                    case "PORT8":
                        textPort2 = "Port 8";
                        break;
                    case "PORT9":
                        textPort2 = "Port 9";
                        break;
                    case "PORT10":
                        textPort2 = "Port 10";
                        break;
                    case "PORT11":
                        textPort2 = "Port 11";
                        break;
                    case "PORT12":
                        textPort2 = "Port 12";
                        break;
                    case "OFF":
                        textPort2 = "Off";
                        break;
                    default:
                        textPort2 = "Port 1";
                        break;
                }
            }

            // The selection is by display text, so the strings built above must match the combo
            // entries exactly, including the space in Port 1.
            ExSpecificAnalysisControl.SelectItemByDisplayText(panel.SegCommonSettings.FMInputPort, textPort1);
            ExSpecificAnalysisControl.SelectItemByDisplayText(panel.SegCommonSettings.FMOutputPort, textPort2);

            if (IsX02Enabled)
            {
                // These combos are matched against three forms of reply. The audio interface is
                // matched by display text, the I2S directions by upper-cased value, and the word
                // lengths by integer value from QInt.
                ExSpecificAnalysisControl.SelectItemByDisplayText(x.AudioInterface, ExString.QStr(":ROUT:PORT:AUD:INP:SEL?"));
                ExSpecificAnalysisControl.SelectItemByValue(x.DigitalAudioI2sSckWsDirection, ExString.QStr(":ROUT:PORT:AUD:DIG:SCK:DIR?").ToUpper());
                ExSpecificAnalysisControl.SelectItemByValue(x.DigitalAudioI2sMckDirection, ExString.QStr(":ROUT:PORT:AUD:DIG:MCK:DIR?").ToUpper());
                ExSpecificAnalysisControl.SelectItemByValue(x.DigitalAudioI2SInputWordLengthBits, ExString.QInt(":ROUT:PORT:AUD:DIG:INP:WLEN?"));
                ExSpecificAnalysisControl.SelectItemByValue(x.DigitalAudioI2SOutputWordLengthBits, ExString.QInt(":ROUT:PORT:AUD:DIG:OUTP:WLEN?"));
            }
        }

        /// <summary>
        /// Reads the Tx FM measurement settings. Numeric fields are assigned straight from QDbl or
        /// QInt, and choice fields go through SelectItemByValue. The left and right filter rows
        /// read high-pass, low-pass, de-emphasis and band-pass in the same order that
        /// _SendTxFmSettings writes them.
        /// </summary>
        private static void _LoadTxFmSettings(PanelFmAudio panel)
        {
            SegmentTxFm x = panel.SegTxFm;
            // The frequency reply passes through ExDouble.ToMHz before reaching the segment.
            // _SendTxFmSettings appends MHZ when writing it back, so the segment keeps this field
            // in megahertz.
            x.Frequency = ExDouble.ToMHz(ExString.QDbl(":CONF:FMA:MEAS:RFS:FREQ?"));
            x.InputLevel = ExString.QDbl(":CONF:FMA:MEAS:RFS:LEV?");
            x.Obw = ExString.QDbl(":CONF:FMA:FM:OBW:RAT?");
            ExSpecificAnalysisControl.SelectItemByValue(x.TriggerSource, ExString.QStr(":TRIG:FMA:MEAS:SOUR?"));
            // Trigger level and timeout are matched as integers from QInt. On the send side the
            // timeout goes through ExObject.ToInt, so both directions use the integer form.
            ExSpecificAnalysisControl.SelectItemByValue(x.TriggerLevel, ExString.QInt(":TRIG:FMA:MEAS:THR?"));
            x.TriggerDelay = ExString.QDbl(":TRIG:FMA:MEAS:DEL?");
            ExSpecificAnalysisControl.SelectItemByValue(x.TriggerTimeout, ExString.QInt(":TRIG:FMA:MEAS:TOUT?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.StorageMode, ExString.QStr(":CONF:FMA:FM:STOR:MODE?"));
            x.StorageCount = ExString.QInt(":CONF:FMA:FM:STOR:COUN?");
            ExSpecificAnalysisControl.SelectItemByValue(x.AudioModulation, ExString.QStr(":CONF:FMA:FM:MOD?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.LeftFilter.HighPassFilter, ExString.QStr(":CONF:FMA:FM:LEFT:HPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.LeftFilter.LowPassFilter, ExString.QStr(":CONF:FMA:FM:LEFT:LPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.LeftFilter.DeEmphasisFilter, ExString.QStr(":CONF:FMA:FM:LEFT:DEEM?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.LeftFilter.BandPassFilter, ExString.QStr(":CONF:FMA:FM:LEFT:BPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.RightFilter.HighPassFilter, ExString.QStr(":CONF:FMA:FM:RIGH:HPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.RightFilter.LowPassFilter, ExString.QStr(":CONF:FMA:FM:RIGH:LPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.RightFilter.DeEmphasisFilter, ExString.QStr(":CONF:FMA:FM:RIGH:DEEM?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.RightFilter.BandPassFilter, ExString.QStr(":CONF:FMA:FM:RIGH:BPF?"));
            // QIntToOnOff turns the integer reply into the on/off value the segment holds. The
            // send side writes that value back with ToString.
            x.RDSAnalysis = ExString.QIntToOnOff(":CONF:FMA:FM:RDS?");
        }

        /// <summary>
        /// Reads the Tx audio measurement settings. LoadSettings calls it only while the flag is
        /// on. The filter queries use the AF branch of the command tree, mirroring the FM branch
        /// read by _LoadTxFmSettings.
        /// </summary>
        private static void _LoadTxAudioSettings(PanelFmAudio panel)
        {
            SegmentTxAudio x = panel.SegTxAudio;
            ExSpecificAnalysisControl.SelectItemByValue(x.InputRange, ExString.QStr(":CONF:FMA:AF:MEAS:ANAL:RANG?"));
            // The rate reply carries a K suffix, which is removed before parsing: a reply of 48k
            // becomes 48K, then 48, then 48.0. _SendTxAudioSettings adds K back when writing, so
            // the segment stores the number in thousands.
            x.SamplingRate = ExString.ToDouble(ExString.QStr(":CONF:FMA:AF:MEAS:RATE?").ToUpper().Replace("K", ""));
            ExSpecificAnalysisControl.SelectItemByValue(x.StorageMode, ExString.QStr(":CONF:FMA:AF:STOR:MODE?"));
            x.StorageCount = ExString.QInt(":CONF:FMA:AF:STOR:COUN?");
            ExSpecificAnalysisControl.SelectItemByValue(x.AudioModulation, ExString.QStr(":CONF:FMA:AF:MEAS:MOD?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.LeftFilter.HighPassFilter, ExString.QStr(":CONF:FMA:AF:LEFT:HPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.LeftFilter.LowPassFilter, ExString.QStr(":CONF:FMA:AF:LEFT:LPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.LeftFilter.DeEmphasisFilter, ExString.QStr(":CONF:FMA:AF:LEFT:DEEM?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.LeftFilter.BandPassFilter, ExString.QStr(":CONF:FMA:AF:LEFT:BPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.RightFilter.HighPassFilter, ExString.QStr(":CONF:FMA:AF:RIGH:HPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.RightFilter.LowPassFilter, ExString.QStr(":CONF:FMA:AF:RIGH:LPF?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.RightFilter.DeEmphasisFilter, ExString.QStr(":CONF:FMA:AF:RIGH:DEEM?"));
            ExSpecificAnalysisControl.SelectItemByValue(x.RightFilter.BandPassFilter, ExString.QStr(":CONF:FMA:AF:RIGH:BPF?"));
        }

        /// <summary>
        /// Reads the Rx FM generator settings, then eight tone entries per channel, then the AM and
        /// pilot settings. Each tone entry costs three queries, so the loop issues 48 queries
        /// across both channels.
        /// </summary>
        private static void _LoadRxFmSettings(PanelFmAudio p)
        {
            SegmentRxFm x = p.SegRxFm;
            x.Level = ExString.QDbl(":CONF:FMA:GEN:RFS:LEV?");
            ExSpecificAnalysisControl.SelectItemByValue(x.LevelUnit, ExString.QStr(":CONF:FMA:GEN:RFS:LEV:UNIT?"));
            x.Frequency = ExDouble.ToMHz(ExString.QDbl("CONF:FMA:GEN:RFS:FREQ?"));
            x.Output = ExString.QIntToOnOff(":CONF:FMA:GEN:RFS:STAT?");
            x.Modulation = ExString.QIntToOnOff(":CONF:FMA:GEN:BBM?");
            x.FMSignalGeneration = ExString.QIntToOnOff(":CONF:FMA:FM:GEN?");
            ExSpecificAnalysisControl.SelectItemByValue(p.SegRxFm.AudioModulation, ExString.QStr(":CONF:FMA:FM:GEN:MOD?"));

            // The tone number is the query argument, so tone 3 on the left issues
            // :CONF:FMA:FM:GEN:LEFT:FREQ? 3. Each ToneInfo carries its own ToneNumber and a
            // Deviation value; no tone level is read on this FM path.
            foreach (var toneNum in Enumerable.Range(1, 8))
            {
                // 1 ～ 8 の間
                p.SegRxFm.LeftChannel.AddToneInfo(new ToneInfo
                {
                    ToneNumber = toneNum,
                    Tone = ExString.QIntToOnOff(ExString.FStr(":CONF:FMA:FM:GEN:LEFT? {0}", toneNum)),
                    Frequency = ExString.QDbl(ExString.FStr(":CONF:FMA:FM:GEN:LEFT:FREQ? {0}", toneNum)),
                    Deviation = ExString.QDbl(ExString.FStr(":CONF:FMA:FM:GEN:LEFT:DEV? {0}", toneNum))
                }
                );
                // 1 ～ 8 の間
                p.SegRxFm.RightChannel.AddToneInfo(new ToneInfo
                {
                    ToneNumber = toneNum,
                    Tone = ExString.QIntToOnOff(ExString.FStr(":CONF:FMA:FM:GEN:RIGH? {0}", toneNum)),
                    Frequency = ExString.QDbl(ExString.FStr(":CONF:FMA:FM:GEN:RIGH:FREQ? {0}", toneNum)),
                    Deviation = ExString.QDbl(ExString.FStr(":CONF:FMA:FM:GEN:RIGH:DEV? {0}", toneNum))
                }
                );
            }

            // トーン数の変更を行うと、選択中のトーンが 1 になるので、2にして1に戻す(Tone1を表示させるため)
            p.SegRxFm.LeftChannel.AfToneNumber = 2;
            p.SegRxFm.LeftChannel.AfToneNumber = 1;
            p.SegRxFm.RightChannel.AfToneNumber = 2;
            p.SegRxFm.RightChannel.AfToneNumber = 1;

            x.AMSignalModulation = ExString.QIntToOnOff(":CONF:FMA:FM:GEN:AM?");
            x.AMDepth = ExString.QDbl(":CONF:FMA:FM:GEN:AM:DEPT?");
            x.AMFrequency = ExString.QDbl(":CONF:FMA:FM:GEN:AM:FREQ?");
             x.FMPilotDeviation = ExString.QDbl(":CONF:FMA:FM:GEN:PIL:DEV?");
        }

        /// <summary>
        /// Turns an over-level query into status text. A reply of 1 gives the overflow message; any
        /// other integer, such as 0 or 2, gives an empty string, which the callers pass on
        /// unchanged.
        /// </summary>
        private static string _GetLevelOverMsg(string cmd)
        {
            int overloadInt = ExString.QInt(cmd);

            if (1 == overloadInt)
                return "Tone Signal OverFlow";
            else
                return "";
        }

        /// <summary>
        /// Reads the analog Rx audio generator. It first registers and runs the per-channel
        /// over-level status refresh, then adds eight tones per channel, then moves the tone
        /// selectors back to tone 1. Tone levels come from QInt here, while the digital path reads
        /// them with QDbl.
        /// </summary>
        private static void _LoadRxAudioAnalogSettings(PanelFmAudio p)
        {
            SegmentRxAudioChannel l = p.SegRxAudioAnalog.LeftChannel;
            SegmentRxAudioChannel r = p.SegRxAudioAnalog.RightChannel;

            // Each channel gets its status refresh as part of loading, before any tone is added.
            // LoadRxAudioAFToneLevelStatus can register the same refresh again later without
            // touching the tones.
            _LoadRxAudioAnalogAFToneLevelStatus(p);
            
            foreach (var toneNum in Enumerable.Range(1, 8))
            {
                // 1 ～ 8 の間
                l.AddToneInfo(new ToneInfo
                {
                    ToneNumber = toneNum,
                    Tone = ExString.QIntToOnOff(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:LEFT? {0}", toneNum)),
                    Frequency = ExString.QDbl(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:LEFT:FREQ? {0}", toneNum)),
                    ToneLevel = ExString.QInt(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:LEFT:LEV? {0}", toneNum))
                }
                );
                // 1 ～ 8 の間
                r.AddToneInfo(new ToneInfo
                {
                    ToneNumber = toneNum,
                    Tone = ExString.QIntToOnOff(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:RIGH? {0}", toneNum)),
                    Frequency = ExString.QDbl(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:RIGH:FREQ? {0}", toneNum)),
                    ToneLevel = ExString.QInt(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:RIGH:LEV? {0}", toneNum))
                }
                );
            }

            // トーン数の変更を行うと、選択中のトーンが 1 になるので、2にして1に戻す(Tone1を表示させるため)
            l.AfToneNumber = 2;
            l.AfToneNumber = 1;
            r.AfToneNumber = 2;
            r.AfToneNumber = 1;
        }

        /// <summary>
        /// Gives each analog channel a closure that queries that channel's over-level flag and
        /// writes the resulting text into the matching left or right status. It then calls that
        /// channel's LoadSettings. The closures capture the panel, so every later run queries the
        /// instrument again rather than reusing text read now.
        /// </summary>
        private static void _LoadRxAudioAnalogAFToneLevelStatus(PanelFmAudio p)
        {
            var leftChannel = p.SegRxAudioAnalog.LeftChannel;
            var rightChannel = p.SegRxAudioAnalog.RightChannel;

            leftChannel.SetLoadSettingsFunc(() =>
            {
                string levelOverText = _GetLevelOverMsg(":CONF:FMA:AF:ANAL:GEN:LEFT:OVER?");
                p.SegRxAudioAnalog.SetAFToneLevelStatusLeft(levelOverText);
            });
            leftChannel.LoadSettings();
            rightChannel.SetLoadSettingsFunc(() =>
            {
                string levelOverText = _GetLevelOverMsg(":CONF:FMA:AF:ANAL:GEN:RIGH:OVER?");
                p.SegRxAudioAnalog.SetAFToneLevelStatusRight(levelOverText);
            });
            rightChannel.LoadSettings();
        }

        /// <summary>
        /// Reads the digital Rx audio generator the same way as the analog one, but through the DIG
        /// command branch. It finishes with the generator sampling rate. Tone levels are read as
        /// doubles here.
        /// </summary>
        private static void _LoadRxAudioDigitalSettings(PanelFmAudio p)
        {
            var left = p.SegRxAudioDigital.LeftChannel;
            var right = p.SegRxAudioDigital.RightChannel;

            _LoadRxAudioDigitalAFToneLevelStatus(p);

            foreach (var toneNum in Enumerable.Range(1, 8))
            {
                // 1 ～ 8 の間
                left.AddToneInfo(new ToneInfo
                {
                    ToneNumber = toneNum,
                    Tone = ExString.QIntToOnOff(ExString.FStr(":CONF:FMA:AF:DIG:GEN:LEFT? {0}", toneNum)),
                    Frequency = ExString.QDbl(ExString.FStr(":CONF:FMA:AF:DIG:GEN:LEFT:FREQ? {0}", toneNum)),
                    ToneLevel = ExString.QDbl(ExString.FStr(":CONF:FMA:AF:DIG:GEN:LEFT:LEV? {0}", toneNum)),
                }
                );
                // 1 ～ 8 の間
                right.AddToneInfo(new ToneInfo
                {
                    ToneNumber = toneNum,
                    Tone = ExString.QIntToOnOff(ExString.FStr(":CONF:FMA:AF:DIG:GEN:RIGH? {0}", toneNum)),
                    Frequency = ExString.QDbl(ExString.FStr(":CONF:FMA:AF:DIG:GEN:RIGH:FREQ? {0}", toneNum)),
                    ToneLevel = ExString.QDbl(ExString.FStr(":CONF:FMA:AF:DIG:GEN:RIGH:LEV? {0}", toneNum))
                }
                );
            }

            // トーン数の変更を行うと、選択中のトーンが 1 になるので、2にして1に戻す(Tone1を表示させるため)
            left.AfToneNumber = 2;
            left.AfToneNumber = 1;
            right.AfToneNumber = 2;
            right.AfToneNumber = 1;

            // Same K-suffix handling as the Tx audio rate: 44.1k becomes 44.1.
            // _SendRxAudioDigitalSettings appends K again when it writes the rate.
            p.SegRxAudioDigital.SamplingRate = ExString.ToDouble(ExString.QStr(":CONF:FMA:AF:DIG:GEN:RATE?").ToUpper().Replace("K", ""));
        }

        /// <summary>
        /// Digital counterpart of the analog status loader. Here the closures are registered
        /// through SetLoadParameterFunc, and each channel's LoadSettings runs right after its
        /// closure is set.
        /// </summary>
        private static void _LoadRxAudioDigitalAFToneLevelStatus(PanelFmAudio p)
        {
            var leftChannel = p.SegRxAudioDigital.LeftChannel;
            var rightChannel = p.SegRxAudioDigital.RightChannel;

            leftChannel.SetLoadParameterFunc(() =>
            {
                string levelOverText = _GetLevelOverMsg(":CONF:FMA:AF:DIG:GEN:LEFT:OVER?");
                p.SegRxAudioDigital.SetAFToneLevelStatusLeft(levelOverText);
            });
            leftChannel.LoadSettings();
            rightChannel.SetLoadParameterFunc(() =>
            {
                string levelOverText = _GetLevelOverMsg(":CONF:FMA:AF:DIG:GEN:RIGH:OVER?");
                p.SegRxAudioDigital.SetAFToneLevelStatusRight(levelOverText);
            });
            rightChannel.LoadSettings();
        }

        /// <summary>
        /// Pulls the whole configuration from the instrument into the panel. The command language
        /// is set to SCPI before the first query. Common, Tx FM and Rx FM settings and the VSG
        /// instrument info are always loaded; the three audio segments are loaded only while the
        /// flag is on.
        /// </summary>
        internal static void LoadSettings(PanelFmAudio panel)
        {
            VisaMain.SystemLanguage = VisaMain.eLanguage.SCPI;

            _LoadCommonSettings(panel);
            _LoadTxFmSettings(panel);
            _LoadRxFmSettings(panel);
            panel.SegVsg.LoadInstrumentInfo();
            if (IsX02Enabled)
            {
                _LoadTxAudioSettings(panel);
                _LoadRxAudioAnalogSettings(panel);
                _LoadRxAudioDigitalSettings(panel);
            }
        }

        /// <summary>
        /// Re-registers and runs the analog and digital over-level status refresh without reloading
        /// any tones. Does nothing while the flag is off.
        /// </summary>
        internal static void LoadRxAudioAFToneLevelStatus(PanelFmAudio panel)
        {
            if (IsX02Enabled)
            {
                _LoadRxAudioAnalogAFToneLevelStatus(panel);
                _LoadRxAudioDigitalAFToneLevelStatus(panel);
            }
        }

        #endregion

        /// <summary>
        /// Connects to the named resource, then selects the FM audio system with SYSSEL FMAUDIO.
        /// Returns false as soon as either step fails, so false does not say which step went wrong;
        /// true means both succeeded.
        /// </summary>
        public static bool SetStandard(string rsname)
        {
            if (!VisaMain.Connect(rsname))
                return false;

            if (!VisaMain.Write("SYSSEL FMAUDIO"))
                return false;

            return true;
        }

        /// <summary>
        /// Returns VisaMain's model number as is, with no flag check on the way.
        /// </summary>
        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }

        /// <summary>
        /// Writes the panel back in a fixed order and stops at the first failing step, leaving
        /// IsSendParameterError true. Steps that already ran stay applied on the instrument. With
        /// the flag off, it sends common, Tx FM and Rx FM. With the flag on and an FM transmitter
        /// DUT, it sends common, Tx FM, then analog or digital Rx audio according to IsAnalog. With
        /// the flag on and a receiver DUT, it sends common, Rx FM, then Tx audio only if that
        /// segment is visible.
        /// </summary>
        public static void SendParameters(PanelFmAudio p)
        {
            // Cleared first so that an earlier failure does not linger once every step succeeds.
            p.IsSendParameterError = false;

            if (!_SendCommonSettings(p))
            {
                p.IsSendParameterError = true;
                return;
            }
            // With the flag off, both FM parts are sent whatever the DUT; with the flag on, only
            // the part matching the DUT choice is sent.
            if (!IsX02Enabled || p.SegCommonSettings.IsFmTransmitter)
            {
                if (!_SendTxFmSettings(p))
                {
                    p.IsSendParameterError = true;
                    return;
                }
            }
            if (!IsX02Enabled || !p.SegCommonSettings.IsFmTransmitter)
            {
                if (!_SendRxFmSettings(p))
                {
                    p.IsSendParameterError = true;
                    return;
                }
            }
            if (IsX02Enabled)
            {
                if (p.SegCommonSettings.IsFmTransmitter)
                {
                    if (p.SegCommonSettings.IsAnalog)
                    {
                        if (!_SendRxAudioAnalogSettings(p))
                        {
                            p.IsSendParameterError = true;
                            return;
                        }
                    }
                    else
                    {
                        if (!_SendRxAudioDigitalSettings(p))
                        {
                            p.IsSendParameterError = true;
                            return;
                        }
                    }
                }
                else
                {
                    // The visibility test comes first in the &&, so a hidden Tx audio segment
                    // skips the send and counts as success.
                    if (p.SegTxAudio.IsVisible && !_SendTxAudioSettings(p))
                    {
                        p.IsSendParameterError = true;
                        return;
                    }
                }
            }
        }

        #region ReadFundamentlResults

        /// <summary>
        /// Fetches FM results and pushes them into the panel's result rows. ReadFundamentlResults
        /// calls it right after _ResetFundamentlFm, so any row not set here stays in its reset
        /// state. Example: with the flag on and a receiver DUT, the demodulation rows are never
        /// set.
        /// </summary>
        private static void _ReadFundamentlFm(PanelFmAudio p)
        {
            List<double> rf = ExString.QDblList(":FETC:FMA:FM:RF?");
            // Only the first three entries, the group at offset 0, are converted with
            // ExDouble.ToMHz. The groups at offsets 3 and 6 are used as returned.
            rf[0] = ExDouble.ToMHz(rf[0]);
            rf[1] = ExDouble.ToMHz(rf[1]);
            rf[2] = ExDouble.ToMHz(rf[2]);
            p.FdmtFmFreqCarrierFrequencyMHz.Set3Results(rf, 0);
            p.FdmtFmFreqFrequencyErrorHz.Set3Results(rf, 3);
            p.FdmtFmFreqCarrierLeveldBmdBuV.Set3Results(rf, 6);

            p.FdmtFmObwOccupiedBandwidthkHz.SetResults(ExString.QDbl(":FETC:FMA:FM:OBW?"));
            p.FdmtFmObwFmUpperFrequency.SetResults(ExString.QDbl(":FETCh:FMA:FM:OBW:FREQ? UPPER"));
            p.FdmtFmObwFmLowerFrequency.SetResults(ExString.QDbl(":FETCh:FMA:FM:OBW:FREQ? LOWER"));
            p.FdmtFmObwCenterUpperPlusLowerDiv2.SetResults(ExString.QDbl(":FETCh:FMA:FM:OBW:FREQ? CENTER"));

            // Each deviation reply is read by position: entries 0 to 3 feed the PLsP, MnsP, PPLsP2
            // and RMS rows in that order. The reply therefore needs at least four values, and the
            // left and right replies below follow the same layout.
            List<double> fmDeviation = ExString.QDblList(":FETC:FMA:FM:DEM:BOTH:DEV?");
            p.FdmtFmModFmDeviationPLsP.SetResults(fmDeviation[0]);
            p.FdmtFmModFmDeviationMnsP.SetResults(fmDeviation[1]);
            p.FdmtFmModFmDeviationPPLsP2.SetResults(fmDeviation[2]);
            p.FdmtFmModFmDeviationRMS.SetResults(fmDeviation[3]);

            List<double> fmLeftDeviation = ExString.QDblList(":FETC:FMA:FM:DEM:LEFT:DEV?");
            p.FdmtFmModLefChDeviationPLsP.SetResults(fmLeftDeviation[0]);
            p.FdmtFmModLefChDeviationMnsP.SetResults(fmLeftDeviation[1]);
            p.FdmtFmModLefChDeviationPPLsP2.SetResults(fmLeftDeviation[2]);
            p.FdmtFmModLefChDeviationRMS.SetResults(fmLeftDeviation[3]);

            List<double> fmRightDeviation = ExString.QDblList(":FETC:FMA:FM:DEM:RIGH:DEV?");
            p.FdmtFmModRigChDeviationPLsP.SetResults(fmRightDeviation[0]);
            p.FdmtFmModRigChDeviationMnsP.SetResults(fmRightDeviation[1]);
            p.FdmtFmModRigChDeviationPPLsP2.SetResults(fmRightDeviation[2]);
            p.FdmtFmModRigChDeviationRMS.SetResults(fmRightDeviation[3]);

            // The first entry of the RDS data reply acts as a marker. When it is 0 there are no
            // groups, and every RDS group row is reset.
            List<string> data = ExString.QStrList(":FETC:FMA:FM:RDS:DATA?", 2048);

            if (data[0].Equals("0"))
            {
                foreach (RdsDataResult it in p.FdmtFmRdsGroups)
                {
                    it.ResetAll();
                }
            }
            else
            {
                Dictionary<string, RdsDataFolder> folders = new Dictionary<string, RdsDataFolder>();
                // After the marker, entries are read as triples: a group name and two item fields.
                // Setting ii = Count - 2 keeps jj + 2 inside the list. Example with 8 entries: ii
                // = 6; jj = 1 reads entries 1 to 3, jj = 4 reads 4 to 6, and jj = 7 stops, so
                // entry 7 is never read.
                for (int ii = data.Count - 2, jj = 1 ; jj < ii ; jj += 3)
                {
                    try
                    {
                        string groupName = data[jj];
                        // Only one leading zero is dropped: 02A becomes 2A, 00A becomes 0A, and 2A
                        // is kept as is. Entries that end up with the same name collect in one
                        // folder, in reply order.
                        if (groupName.StartsWith("0")) groupName = groupName.Substring(1);
                        RdsDataFolder folder;
                        if (folders.ContainsKey(groupName))
                        {
                            folder = folders[groupName];
                        }
                        else
                        {
                            folder = new RdsDataFolder(groupName);
                            folders.Add(groupName, folder);
                        }

                        folder.AddItem(data[jj + 1], data[jj + 2]);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }

                foreach (RdsDataResult result in p.FdmtFmRdsGroups)
                {
                    // Panel rows are matched to folders by removing the word Group and trimming,
                    // so a row named Group 2A looks up key 2A. A row with no matching folder keeps
                    // what it held, which after the reset in ReadFundamentlResults is the reset
                    // state.
                    string folderKey = result.Name.Replace("Group", "").Trim();
                    if (folders.ContainsKey(folderKey))
                    {
                        RdsDataFolder folder = folders[folderKey];
                        result.Data = folder.ToDataString();
                        result.Detail = folder.ToDetailString();
                    }
                }
            }

            data = ExString.QStrList("FETC:FMA:FM:RDS:BLOC?", 300);
            // The first field is divided by 8 in integer arithmetic for the byte count, so 100
            // shows as 12 byte and the remainder is dropped. The second field is shown as received
            // for the block count, and the third goes to the error-rate row unchanged.
            p.FdmtFmRdsRDSTotalDataSizebyteblocks.SetResults(ExString.FStr("{0} byte, {1} blocks", ExString.ToInt(data[0])/8, data[1]));
            p.FdmtFmRdsRDSErrorRatePct.SetResults(data[2]);

            string rtHex = ExString.QStr(":FETC:FMA:FM:RDS:TEXT:HEX?");
            p.FdmtFmRdsRdsRtHex.SetResults(rtHex);

            // The AF demodulation results are read when the flag is off or the DUT is a
            // transmitter, the same condition that SendParameters uses for sending Tx FM settings.
            if (!IsX02Enabled || p.SegCommonSettings.IsFmTransmitter)
            {
                List<double> afLeft = ExString.QDblList(":FETC:FMA:FM:DEM:LEFT:AF?");
                List<double> afRight = ExString.QDblList(":FETC:FMA:FM:DEM:RIGH:AF?");
                List<double> afCross = ExString.QDblList(":FETC:FMA:FM:DEM:CROS?");

                //LeftChannel
                int jj = 0;
                // Each tone takes two consecutive values from its channel list and one cross
                // value. For ii = 2, left uses afLeft[4], afLeft[5] and afCross[2], and right uses
                // afRight[4], afRight[5] and afCross[14]. The count comes from the left tone list
                // and the right list is indexed with the same ii, so both lists must be the same
                // length.
                for (int ii = 0; ii < p.FdmtFmDemLefTones.Count; ii++)
                {
                    p.FdmtFmDemLefTones[ii].SetResults(afLeft[jj + 0], afLeft[jj + 1], afCross[ii]);
                    p.FdmtFmDemRigTones[ii].SetResults(afRight[jj + 0], afRight[jj + 1], afCross[ii + 12]);
                    jj += 2;
                }

                //LeftChannelAll
                afLeft = ExString.QDblList(":FETC:FMA:FM:DEM:LEFT:ANAL?");
                // Six rows are read from offsets 0, 3, 6, 9, 12 and 15 of one reply, so that reply
                // is used in groups of three starting at those offsets.
                p.FdmtFmDemSiLefChSNRdB.Set3Results(afLeft, 0);
                p.FdmtFmDemSiLefChTHDdB.Set3Results(afLeft, 3);
                p.FdmtFmDemSiLefChTHDPct.Set3Results(afLeft, 6);
                p.FdmtFmDemSiLefChTHDPLsNdB.Set3Results(afLeft, 9);
                p.FdmtFmDemSiLefChTHDPLsNPct.Set3Results(afLeft, 12);
                p.FdmtFmDemSiLefChSINADdB.Set3Results(afLeft, 15);

                //RightChannelAll
                afRight = ExString.QDblList(":FETC:FMA:FM:DEM:RIGH:ANAL?");
                p.FdmtFmDemSiRigChSNRdB.Set3Results(afRight, 0);
                p.FdmtFmDemSiRigChTHDdB.Set3Results(afRight, 3);
                p.FdmtFmDemSiRigChTHDPct.Set3Results(afRight, 6);
                p.FdmtFmDemSiRigChTHDPLsNdB.Set3Results(afRight, 9);
                p.FdmtFmDemSiRigChTHDPLsNPct.Set3Results(afRight, 12);
                p.FdmtFmDemSiRigChSINADPct.Set3Results(afRight, 15);

                // afLeft is reused for the pilot reply. The two pilot rows take the groups at
                // offsets 0 and 3.
                afLeft = ExString.QDblList(":FETC:FMA:FM:DEM:PIL?");
                p.FdmtFmDemSi19kHzPilotSignalFrequencyErrorHz.Set3Results(afLeft, 0);
                p.FdmtFmDemSi19kHzPilotSignalLevelHz.Set3Results(afLeft, 3);
            }
        }

        /// <summary>
        /// Clears every FM result row, so a read that skips a section leaves it blank rather than
        /// showing values from an earlier read. Tone rows are cleared in pairs, over the left tone
        /// count, the same way the read fills them.
        /// </summary>
        private static void _ResetFundamentlFm(PanelFmAudio p)
        {
            p.FdmtFmFreqCarrierFrequencyMHz.ResetAll();
            p.FdmtFmFreqFrequencyErrorHz.ResetAll();
            p.FdmtFmFreqCarrierLeveldBmdBuV.ResetAll();

            p.FdmtFmObwOccupiedBandwidthkHz.ResetAll();
            p.FdmtFmObwFmUpperFrequency.ResetAll();
            p.FdmtFmObwFmLowerFrequency.ResetAll();
            p.FdmtFmObwCenterUpperPlusLowerDiv2.ResetAll();

            p.FdmtFmModFmDeviationPLsP.ResetAll();
            p.FdmtFmModFmDeviationMnsP.ResetAll();
            p.FdmtFmModFmDeviationPPLsP2.ResetAll();
            p.FdmtFmModFmDeviationRMS.ResetAll();

            p.FdmtFmModLefChDeviationPLsP.ResetAll();
            p.FdmtFmModLefChDeviationMnsP.ResetAll();
            p.FdmtFmModLefChDeviationPPLsP2.ResetAll();
            p.FdmtFmModLefChDeviationRMS.ResetAll();

            p.FdmtFmModRigChDeviationPLsP.ResetAll();
            p.FdmtFmModRigChDeviationMnsP.ResetAll();
            p.FdmtFmModRigChDeviationPPLsP2.ResetAll();
            p.FdmtFmModRigChDeviationRMS.ResetAll();

            foreach (RdsDataResult rdsData in p.FdmtFmRdsGroups)
            {
                rdsData.ResetAll();
            }

            p.FdmtFmRdsRDSTotalDataSizebyteblocks.ResetAll();

            p.FdmtFmRdsRDSErrorRatePct.ResetAll();
            p.FdmtFmRdsRdsRtHex.ResetAll();

            //LeftChannel
            int jj = 0;

            for (int ii = 0; ii < p.FdmtFmDemLefTones.Count; ii++)
            {
                p.FdmtFmDemLefTones[ii].ResetAll();
                p.FdmtFmDemRigTones[ii].ResetAll();
                jj += 2;
            }

            //LeftChannelAll
            p.FdmtFmDemSiLefChSNRdB.ResetAll();
            p.FdmtFmDemSiLefChTHDdB.ResetAll();
            p.FdmtFmDemSiLefChTHDPct.ResetAll();
            p.FdmtFmDemSiLefChTHDPLsNdB.ResetAll();
            p.FdmtFmDemSiLefChTHDPLsNPct.ResetAll();
            p.FdmtFmDemSiLefChSINADdB.ResetAll();

            //RightChannelAll
            p.FdmtFmDemSiRigChSNRdB.ResetAll();
            p.FdmtFmDemSiRigChTHDdB.ResetAll();
            p.FdmtFmDemSiRigChTHDPct.ResetAll();
            p.FdmtFmDemSiRigChTHDPLsNdB.ResetAll();
            p.FdmtFmDemSiRigChTHDPLsNPct.ResetAll();
            p.FdmtFmDemSiRigChSINADPct.ResetAll();

            //Common
            p.FdmtFmDemSi19kHzPilotSignalFrequencyErrorHz.ResetAll();
            p.FdmtFmDemSi19kHzPilotSignalLevelHz.ResetAll();
        }

        /// <summary>
        /// Fills the analog audio result rows from the AF audio fetch commands, using the same
        /// layouts as the FM path. Each channel gets four deviation values, two values per tone
        /// plus a cross value (with the right channel offset by 12), and six signal rows in groups
        /// of three.
        /// </summary>
        private static void _ReadFundamentlAudioAnalog(PanelFmAudio p)
        {
            List<double> totalDeviationLeft = ExString.QDblList(":FETC:FMA:AF:AUD:LEFT:TOT?");
            p.FdmtAuAnlgTlLefChDeviationPLsP.SetResults(totalDeviationLeft[0]);
            p.FdmtAuAnlgTlLefChDeviationMnsP.SetResults(totalDeviationLeft[1]);
            p.FdmtAuAnlgTlLefChDeviationPPLsP2.SetResults(totalDeviationLeft[2]);
            p.FdmtAuAnlgTlLefChDeviationRMS.SetResults(totalDeviationLeft[3]);

            List<double> totalDeviationRight = ExString.QDblList(":FETC:FMA:AF:AUD:RIGH:TOT?");
            p.FdmtAuAnlgTlRigChDeviationPLsP.SetResults(totalDeviationRight[0]);
            p.FdmtAuAnlgTlRigChDeviationMnsP.SetResults(totalDeviationRight[1]);
            p.FdmtAuAnlgTlRigChDeviationPPLsP2.SetResults(totalDeviationRight[2]);
            p.FdmtAuAnlgTlRigChDeviationRMS.SetResults(totalDeviationRight[3]);

            List<double> afLeft = ExString.QDblList(":FETC:FMA:AF:AUD:LEFT:AF?");
            List<double> afRight = ExString.QDblList(":FETC:FMA:AF:AUD:RIGH:AF?");
            List<double> afCross = ExString.QDblList(":FETC:FMA:AF:AUD:CROS?");

            //LeftChannel
            int jj = 0;
            for (int ii=0; ii<p.FdmtAuAnlgLefTones.Count ; ii++)
            {
                p.FdmtAuAnlgLefTones[ii].SetResults(afLeft[jj + 0], afLeft[jj + 1], afCross[ii]);
                p.FdmtAuAnlgRigTones[ii].SetResults(afRight[jj + 0], afRight[jj + 1], afCross[ii+12]);
                jj += 2;
            }

            //LeftChannelAll
            afLeft = ExString.QDblList(":FETC:FMA:AF:AUD:LEFT:ANAL?");
            p.FdmtAuAnlgSiLefChSNRdB.Set3Results(afLeft, 0);
            p.FdmtAuAnlgSiLefChTHDdB.Set3Results(afLeft, 3);
            p.FdmtAuAnlgSiLefChTHDPct.Set3Results(afLeft, 6);
            p.FdmtAuAnlgSiLefChTHDPLsNdB.Set3Results(afLeft, 9);
            p.FdmtAuAnlgSiLefChTHDPLsNPct.Set3Results(afLeft, 12);
            p.FdmtAuAnlgSiLefChSINADdB.Set3Results(afLeft, 15);

            //RightChannelAll
            afRight = ExString.QDblList(":FETC:FMA:AF:AUD:RIGH:ANAL?");
            p.FdmtAuAnlgSiRigChSNRdB.Set3Results(afRight, 0);
            p.FdmtAuAnlgSiRigChTHDdB.Set3Results(afRight, 3);
            p.FdmtAuAnlgSiRigChTHDPct.Set3Results(afRight, 6);
            p.FdmtAuAnlgSiRigChTHDPLsNdB.Set3Results(afRight, 9);
            p.FdmtAuAnlgSiRigChTHDPLsNPct.Set3Results(afRight, 12);
            p.FdmtAuAnlgSiRigChSINADPdB.Set3Results(afRight, 15);
        }

        /// <summary>
        /// Clears every analog audio row. ReadFundamentlResults calls this on every read, even when
        /// the digital rows are the ones being filled.
        /// </summary>
        private static void _ResetFundamentlAudioAnalog(PanelFmAudio p)
        {
            p.FdmtAuAnlgTlLefChDeviationPLsP.ResetAll();
            p.FdmtAuAnlgTlLefChDeviationMnsP.ResetAll();
            p.FdmtAuAnlgTlLefChDeviationPPLsP2.ResetAll();
            p.FdmtAuAnlgTlLefChDeviationRMS.ResetAll();

            p.FdmtAuAnlgTlRigChDeviationPLsP.ResetAll();
            p.FdmtAuAnlgTlRigChDeviationMnsP.ResetAll();
            p.FdmtAuAnlgTlRigChDeviationPPLsP2.ResetAll();
            p.FdmtAuAnlgTlRigChDeviationRMS.ResetAll();

            //LeftChannel
            int jj = 0;
            for (int ii = 0; ii < p.FdmtAuAnlgLefTones.Count; ii++)
            {
                p.FdmtAuAnlgLefTones[ii].ResetAll();
                p.FdmtAuAnlgRigTones[ii].ResetAll();
                jj += 2;
            }

            //LeftChannelAll
            p.FdmtAuAnlgSiLefChSNRdB.ResetAll();
            p.FdmtAuAnlgSiLefChTHDdB.ResetAll();
            p.FdmtAuAnlgSiLefChTHDPct.ResetAll();
            p.FdmtAuAnlgSiLefChTHDPLsNdB.ResetAll();
            p.FdmtAuAnlgSiLefChTHDPLsNPct.ResetAll();
            p.FdmtAuAnlgSiLefChSINADdB.ResetAll();

            //RightChannelAll
            p.FdmtAuAnlgSiRigChSNRdB.ResetAll();
            p.FdmtAuAnlgSiRigChTHDdB.ResetAll();
            p.FdmtAuAnlgSiRigChTHDPct.ResetAll();
            p.FdmtAuAnlgSiRigChTHDPLsNdB.ResetAll();
            p.FdmtAuAnlgSiRigChTHDPLsNPct.ResetAll();
            p.FdmtAuAnlgSiRigChSINADPdB.ResetAll();
        }

        /// <summary>
        /// Fills the digital audio rows from the same AF audio fetch commands as the analog reader,
        /// so the two differ only in which panel rows receive the values. IsAnalog in
        /// ReadFundamentlResults decides which of the two runs.
        /// </summary>
        private static void _ReadFundamentlAudioDigital(PanelFmAudio p)
        {
            List<double> totalDeviationLeft = ExString.QDblList(":FETC:FMA:AF:AUD:LEFT:TOT?");
            p.FdmtAuDigiTlLefChDeviationPLsP.SetResults(totalDeviationLeft[0]);
            p.FdmtAuDigiTlLefChDeviationMnsP.SetResults(totalDeviationLeft[1]);
            p.FdmtAuDigiTlLefChDeviationPPLsP2.SetResults(totalDeviationLeft[2]);
            p.FdmtAuDigiTlLefChDeviationRMS.SetResults(totalDeviationLeft[3]);

            List<double> totalDeviationRight = ExString.QDblList(":FETC:FMA:AF:AUD:RIGH:TOT?");
            p.FdmtAuDigiTlRigChDeviationPLsP.SetResults(totalDeviationRight[0]);
            p.FdmtAuDigiTlRigChDeviationMnsP.SetResults(totalDeviationRight[1]);
            p.FdmtAuDigiTlRigChDeviationPPLsP2.SetResults(totalDeviationRight[2]);
            p.FdmtAuDigiTlRigChDeviationRMS.SetResults(totalDeviationRight[3]);

            List<double> afLeft = ExString.QDblList(":FETC:FMA:AF:AUD:LEFT:AF?");
            List<double> afRight = ExString.QDblList(":FETC:FMA:AF:AUD:RIGH:AF?");
            List<double> afCross = ExString.QDblList(":FETC:FMA:AF:AUD:CROS?");

            //LeftChannel
            int jj = 0;
            // The count comes from the analog left tone list while the digital tone rows are the
            // ones written, so the digital lists must be at least that long.
            for (int ii = 0; ii < p.FdmtAuAnlgLefTones.Count; ii++)
            {
                p.FdmtAuDigiLefTones[ii].SetResults(afLeft[jj + 0], afLeft[jj + 1], afCross[ii]);
                p.FdmtAuDigiRigTones[ii].SetResults(afRight[jj + 0], afRight[jj + 1], afCross[ii + 12]);
                jj += 2;
            }

            //LeftChannelAll
            afLeft = ExString.QDblList(":FETC:FMA:AF:AUD:LEFT:ANAL?");
            p.FdmtAuDigiSiLefChSNRdB.Set3Results(afLeft, 0);
            p.FdmtAuDigiSiLefChTHDdB.Set3Results(afLeft, 3);
            p.FdmtAuDigiSiLefChTHDPct.Set3Results(afLeft, 6);
            p.FdmtAuDigiSiLefChTHDPLsNdB.Set3Results(afLeft, 9);
            p.FdmtAuDigiSiLefChTHDPLsNPct.Set3Results(afLeft, 12);
            p.FdmtAuDigiSiLefChSINADPdB.Set3Results(afLeft, 15);

            //RightChannelAll
            afRight = ExString.QDblList(":FETC:FMA:AF:AUD:RIGH:ANAL?");
            p.FdmtAuDigiSiRigChSNRdB.Set3Results(afRight, 0);
            p.FdmtAuDigiSiRigChTHDdB.Set3Results(afRight, 3);
            p.FdmtAuDigiSiRigChTHDPct.Set3Results(afRight, 6);
            p.FdmtAuDigiSiRigChTHDPLsNdB.Set3Results(afRight, 9);
            p.FdmtAuDigiSiRigChTHDPLsNPct.Set3Results(afRight, 12);
            p.FdmtAuDigiSiRigChSINADdB.Set3Results(afRight, 15);
        }

        /// <summary>
        /// Clears every digital audio row. The tone loop is bounded by the analog left tone count,
        /// as in the reader.
        /// </summary>
        private static void _ResetFundamentlAudioDigital(PanelFmAudio p)
        {
            p.FdmtAuDigiTlLefChDeviationPLsP.ResetAll();
            p.FdmtAuDigiTlLefChDeviationMnsP.ResetAll();
            p.FdmtAuDigiTlLefChDeviationPPLsP2.ResetAll();
            p.FdmtAuDigiTlLefChDeviationRMS.ResetAll();

            p.FdmtAuDigiTlRigChDeviationPLsP.ResetAll();
            p.FdmtAuDigiTlRigChDeviationMnsP.ResetAll();
            p.FdmtAuDigiTlRigChDeviationPPLsP2.ResetAll();
            p.FdmtAuDigiTlRigChDeviationRMS.ResetAll();

            //LeftChannel
            int jj = 0;
            for (int ii = 0; ii < p.FdmtAuAnlgLefTones.Count; ii++)
            {
                p.FdmtAuDigiLefTones[ii].ResetAll();
                p.FdmtAuDigiRigTones[ii].ResetAll();
                jj += 2;
            }

            //LeftChannelAll
            p.FdmtAuDigiSiLefChSNRdB.ResetAll();
            p.FdmtAuDigiSiLefChTHDdB.ResetAll();
            p.FdmtAuDigiSiLefChTHDPct.ResetAll();
            p.FdmtAuDigiSiLefChTHDPLsNdB.ResetAll();
            p.FdmtAuDigiSiLefChTHDPLsNPct.ResetAll();
            p.FdmtAuDigiSiLefChSINADPdB.ResetAll();

            //RightChannelAll
            p.FdmtAuDigiSiRigChSNRdB.ResetAll();
            p.FdmtAuDigiSiRigChTHDdB.ResetAll();
            p.FdmtAuDigiSiRigChTHDPct.ResetAll();
            p.FdmtAuDigiSiRigChTHDPLsNdB.ResetAll();
            p.FdmtAuDigiSiRigChTHDPLsNPct.ResetAll();
            p.FdmtAuDigiSiRigChSINADdB.ResetAll();
        }

        /// <summary>
        /// For the FM block, reset comes before read, so rows the read skips show reset values.
        /// Both audio blocks are reset on every call: with the flag off they stay reset, and with
        /// it on only the block matching IsAnalog is refilled. Example: with the flag on and a
        /// digital interface, the FM and digital rows are filled and the analog rows stay reset.
        /// </summary>
        public static void ReadFundamentlResults(PanelFmAudio p)
        {
            _ResetFundamentlFm(p);
            _ReadFundamentlFm(p);

            _ResetFundamentlAudioAnalog(p);
            _ResetFundamentlAudioDigital(p);

            if (!IsX02Enabled)
                return;

            if (p.SegCommonSettings.IsAnalog)
                _ReadFundamentlAudioAnalog(p);
            else
                _ReadFundamentlAudioDigital(p);
        }

        #endregion

        #region SendParameters

        /// <summary>
        /// Builds the routing commands into one list and returns the result of a single
        /// VisaMain.Write over it. The command order follows the load side: audio role, then the
        /// port pair, then the audio interface and I2S options.
        /// </summary>
        private static bool _SendCommonSettings(PanelFmAudio p)
        {
            SegmentCommonSettings x = p.SegCommonSettings;
            List<string> cmds = new List<string>();
            if (IsX02Enabled)
            {
                cmds.Add(ExString.FStr(":ROUT:PORT:AUD:ROLE {0}", x.AudioPortSelector.SelectedValue()));
            }

            //Avoid crashing when setting Port per device. (MT8870005)
            string setPort1 = "";
            string setPort2 = "";
            // Reverse of the load mapping: combo names become PORTn tokens. For the first two
            // model numbers, an unmatched input name falls back to PORT1 and an unmatched output
            // name to PORT2. The third model number falls back to PORT1 for both and maps Off to
            // OFF.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                switch (ExSpecificAnalysisControl.SelectedName(p.SegCommonSettings.FMInputPort))
                {
                    case "Port 1":
                        setPort1 = "PORT1";
                        break;
                    case "Port 2":
                        setPort1 = "PORT2";
                        break;
                    case "Port 3":
                        setPort1 = "PORT3";
                        break;
                    case "Port 4":
                        setPort1 = "PORT4";
                        break;
                    default:
                        setPort1 = "PORT1";
                        break;
                }

                switch (ExSpecificAnalysisControl.SelectedName(p.SegCommonSettings.FMOutputPort))
                {
                    case "Port 1":
                        setPort2 = "PORT1";
                        break;
                    case "Port 2":
                        setPort2 = "PORT2";
                        break;
                    case "Port 3":
                        setPort2 = "PORT3";
                        break;
                    case "Port 4":
                        setPort2 = "PORT4";
                        break;
                    default:
                        setPort2 = "PORT2";
                        break;
                }
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                switch (ExSpecificAnalysisControl.SelectedName(p.SegCommonSettings.FMInputPort))
                {
                    case "Port 1":
                        setPort1 = "PORT1";
                        break;
                    case "Port 2":
                        setPort1 = "PORT2";
                        break;
                    case "Port 3":
                        setPort1 = "PORT3";
                        break;
                    case "Port 4":
                        setPort1 = "PORT4";
                        break;
                    case "Port 5":
                        setPort1 = "PORT5";
                        break;
                    case "Port 6":
                        setPort1 = "PORT6";
                        break;
                    case "Port 7":
                        setPort1 = "PORT7";
                        break;
                    case "Port 8":
                        setPort1 = "PORT8";
                        break;
                    case "Port 9":
                        setPort1 = "PORT9";
                        break;
                    case "Port 10":
                        setPort1 = "PORT10";
                        break;
                    case "Port 11":
                        setPort1 = "PORT11";
                        break;
                    case "Port 12":
                        setPort1 = "PORT12";
                        break;
                    case "Off":
                        setPort1 = "OFF";
                        break;
                    default:
                        setPort1 = "PORT1";
                        break;
                }

                switch (ExSpecificAnalysisControl.SelectedName(p.SegCommonSettings.FMOutputPort))
                {
                    case "Port 1":
                        setPort2 = "PORT1";
                        break;
                    case "Port 2":
                        setPort2 = "PORT2";
                        break;
                    case "Port 3":
                        setPort2 = "PORT3";
                        break;
                    case "Port 4":
                        setPort2 = "PORT4";
                        break;
                    case "Port 5":
                        setPort2 = "PORT5";
                        break;
                    case "Port 6":
                        setPort2 = "PORT6";
                        break;
                    case "Port 7":
                        setPort2 = "PORT7";
                        break;
                    case "Port 8":
                        setPort2 = "PORT8";
                        break;
                    case "Port 9":
                        setPort2 = "PORT9";
                        break;
                    case "Port 10":
                        setPort2 = "PORT10";
                        break;
                    case "Port 11":
                        setPort2 = "PORT11";
                        break;
                    case "Port 12":
                        setPort2 = "PORT12";
                        break;
                    case "Off":
                        setPort2 = "OFF";
                        break;
                    default:
                        setPort2 = "PORT1";
                        break;
                }
            }


            // Both tokens go out in one command as input,output, for example :ROUT:PORT:CONN:DIR
            // PORT3,PORT1.
            cmds.Add(ExString.FStr(":ROUT:PORT:CONN:DIR {0},{1}",
                            setPort1, setPort2));

            if (IsX02Enabled)
            {
                cmds.Add(ExString.FStr(":ROUT:PORT:AUD:INP:SEL {0}", ExSpecificAnalysisControl.SelectedValue(x.AudioInterface)));
                cmds.Add(ExString.FStr(":ROUT:PORT:AUD:DIG:SCK:DIR {0}", ExSpecificAnalysisControl.SelectedValue(x.DigitalAudioI2sSckWsDirection)));
                cmds.Add(ExString.FStr(":ROUT:PORT:AUD:DIG:MCK:DIR {0}", ExSpecificAnalysisControl.SelectedValue(x.DigitalAudioI2sMckDirection)));
                cmds.Add(ExString.FStr(":ROUT:PORT:AUD:DIG:INP:WLEN {0}", ExSpecificAnalysisControl.SelectedValue(x.DigitalAudioI2SInputWordLengthBits)));
                cmds.Add(ExString.FStr(":ROUT:PORT:AUD:DIG:OUTP:WLEN {0}", ExSpecificAnalysisControl.SelectedValue(x.DigitalAudioI2SOutputWordLengthBits)));
            }

            return VisaMain.Write(cmds.ToArray());
        }

        /// <summary>
        /// Writes the Tx FM settings in separate steps: RF frequency and level; then OBW, trigger
        /// and storage; then modulation through CWrite; then the left filters; then the right
        /// filters; then RDS. A failing step returns false at once, and the steps before it stay
        /// applied.
        /// </summary>
        private static bool _SendTxFmSettings(PanelFmAudio p)
        {
            SegmentTxFm x = p.SegTxFm;
            // The frequency is written with an MHZ suffix to match the megahertz value the load
            // side stores, so 98.5 goes out as 98.5MHZ.
            if (!VisaMain.Write(new string[] {
                ExString.FStr(":CONF:FMA:MEAS:RFS:FREQ {0}MHZ", x.Frequency),
                ExString.FStr(":CONF:FMA:MEAS:RFS:LEV {0}", x.InputLevel),
            })) return false;
            if (!VisaMain.Write(new string[] {
                ExString.FStr(":CONF:FMA:FM:OBW:RAT {0}", x.Obw),
                ExString.FStr(":TRIG:FMA:MEAS:SOUR {0}", ExSpecificAnalysisControl.SelectedValue(x.TriggerSource)),
                ExString.FStr(":TRIG:FMA:MEAS:THR {0}", ExSpecificAnalysisControl.SelectedValue(x.TriggerLevel)),
                ExString.FStr(":TRIG:FMA:MEAS:DEL {0}", x.TriggerDelay),
                ExString.FStr(":TRIG:FMA:MEAS:TOUT {0}", ExObject.ToInt(ExSpecificAnalysisControl.SelectedValue(x.TriggerTimeout))),
                ExString.FStr(":CONF:FMA:FM:STOR:MODE {0}", ExSpecificAnalysisControl.SelectedValue(x.StorageMode)),
                ExString.FStr(":CONF:FMA:FM:STOR:COUN {0}", x.StorageCount),
            })) return false;
            // Modulation is written through ExString.CWrite instead of VisaMain.Write, and its
            // bool result decides whether the filter batches run.
            if (!ExString.CWrite(ExString.FStr("CONF:FMA:FM:MOD {0}", ExSpecificAnalysisControl.SelectedValue(x.AudioModulation))))  return false;
            if (!VisaMain.Write(new string[] {
                ExString.FStr(":CONF:FMA:FM:LEFT:HPF {0}", ExSpecificAnalysisControl.SelectedValue(x.LeftFilter.HighPassFilter)),
                ExString.FStr(":CONF:FMA:FM:LEFT:LPF {0}", ExSpecificAnalysisControl.SelectedValue(x.LeftFilter.LowPassFilter)),
                ExString.FStr(":CONF:FMA:FM:LEFT:DEEM {0}", ExSpecificAnalysisControl.SelectedValue(x.LeftFilter.DeEmphasisFilter)),
                ExString.FStr(":CONF:FMA:FM:LEFT:BPF {0}", ExSpecificAnalysisControl.SelectedValue(x.LeftFilter.BandPassFilter))
            })) return false;
            if (!VisaMain.Write(new string[] {
                ExString.FStr(":CONF:FMA:FM:RIGH:HPF {0}", ExSpecificAnalysisControl.SelectedValue(x.RightFilter.HighPassFilter)),
                ExString.FStr(":CONF:FMA:FM:RIGH:LPF {0}", ExSpecificAnalysisControl.SelectedValue(x.RightFilter.LowPassFilter)),
                ExString.FStr(":CONF:FMA:FM:RIGH:DEEM {0}", ExSpecificAnalysisControl.SelectedValue(x.RightFilter.DeEmphasisFilter)),
                ExString.FStr(":CONF:FMA:FM:RIGH:BPF {0}", ExSpecificAnalysisControl.SelectedValue(x.RightFilter.BandPassFilter))
            })) return false;

            // The method's result is the result of this RDS write. RDSAnalysis is sent through
            // ToString.
            return ExString.CWrite(ExString.FStr(":CONF:FMA:FM:RDS {0}", x.RDSAnalysis.ToString()));
        }

        /// <summary>
        /// Builds three commands per tone for each analog channel, with the tone number first: key
        /// 3 gives :CONF:FMA:AF:ANAL:GEN:LEFT:FREQ 3,&lt;frequency&gt;. Commands are written one at
        /// a time, so a failure stops partway through the list with earlier tones already applied.
        /// Only after every write succeeds are the two channels' LoadSettings called.
        /// </summary>
        private static bool _SendRxAudioAnalogSettings(PanelFmAudio p)
        {
            List<string> cmds = new List<string>();

   
            // L側
            foreach (var i in p.SegRxAudioAnalog.LeftChannel.ToneInfos.Keys)
            {
                // Iterates the keys ToneInfos holds, so the number of tones sent follows its
                // contents rather than a fixed 1 to 8.
                var toneinfo = p.SegRxAudioAnalog.LeftChannel.ToneInfos[i];

                cmds.Add(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:LEFT {0},{1}", i, toneinfo.Tone));
                cmds.Add(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:LEFT:FREQ {0},{1}", i, toneinfo.Frequency));
                cmds.Add(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:LEFT:LEV {0},{1}", i, toneinfo.ToneLevel));
            }
            // ﾄライフ(=右側)
            foreach (var i in p.SegRxAudioAnalog.RightChannel.ToneInfos.Keys)
            {
                var toneinfo = p.SegRxAudioAnalog.RightChannel.ToneInfos[i];

                cmds.Add(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:RIGH {0},{1}", i, toneinfo.Tone));
                cmds.Add(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:RIGH:FREQ {0},{1}", i, toneinfo.Frequency));
                cmds.Add(ExString.FStr(":CONF:FMA:AF:ANAL:GEN:RIGH:LEV {0},{1}", i, toneinfo.ToneLevel));
            }
            foreach (string cmd in cmds)
            {
                if (!VisaMain.Write(cmd))
                    return false;
            }

            p.SegRxAudioAnalog.LeftChannel.LoadSettings();
            p.SegRxAudioAnalog.RightChannel.LoadSettings();
            return true;
        }

        /// <summary>
        /// Digital counterpart of the analog sender. The sampling rate command goes first with a K
        /// suffix, so 48 becomes :CONF:FMA:AF:DIG:GEN:RATE 48K. It is followed by three commands
        /// per tone per channel, written one by one with an early return on failure.
        /// </summary>
        private static bool _SendRxAudioDigitalSettings(PanelFmAudio p)
        {
            List<string> cmds = new List<string>();
            // SamplingRate
            cmds.Add(ExString.FStr(":CONF:FMA:AF:DIG:GEN:RATE {0}K", p.SegRxAudioDigital.SamplingRate));

            // L側
            foreach (var i in p.SegRxAudioDigital.LeftChannel.ToneInfos.Keys)
            {
                var toneinfo = p.SegRxAudioDigital.LeftChannel.ToneInfos[i];

                cmds.Add(ExString.FStr(":CONF:FMA:AF:DIG:GEN:LEFT {0},{1}", i, toneinfo.Tone));
                cmds.Add(ExString.FStr(":CONF:FMA:AF:DIG:GEN:LEFT:FREQ {0},{1}", i, toneinfo.Frequency));
                cmds.Add(ExString.FStr(":CONF:FMA:AF:DIG:GEN:LEFT:LEV {0},{1}", i, toneinfo.ToneLevel));
            }
            // ﾄライフ(=右側)
            foreach (var i in p.SegRxAudioDigital.RightChannel.ToneInfos.Keys)
            {
                var toneinfo = p.SegRxAudioDigital.RightChannel.ToneInfos[i];

                cmds.Add(ExString.FStr(":CONF:FMA:AF:DIG:GEN:RIGH {0},{1}", i, toneinfo.Tone));
                cmds.Add(ExString.FStr(":CONF:FMA:AF:DIG:GEN:RIGH:FREQ {0},{1}", i, toneinfo.Frequency));
                cmds.Add(ExString.FStr(":CONF:FMA:AF:DIG:GEN:RIGH:LEV {0},{1}", i, toneinfo.ToneLevel));
            }
            foreach (string cmd in cmds)
            {
                if (!VisaMain.Write(cmd))
                    return false;
            }

            p.SegRxAudioDigital.LeftChannel.LoadSettings();
            p.SegRxAudioDigital.RightChannel.LoadSettings();
            return true;
        }

        /// <summary>
        /// Sends the Tx audio settings in three batches, each returning false at once if it fails.
        /// The first holds range, rate (with a K suffix), storage and modulation; the second the
        /// left filters; the third the right filters.
        /// </summary>
        private static bool _SendTxAudioSettings(PanelFmAudio p)
        {
            SegmentTxAudio x = p.SegTxAudio;
            if (!VisaMain.Write(new string[] {
                ExString.FStr(":CONF:FMA:AF:MEAS:ANAL:RANG {0}",ExSpecificAnalysisControl.SelectedValue(x.InputRange)),
                ExString.FStr(":CONF:FMA:AF:MEAS:RATE {0}K",x.SamplingRate ),
                ExString.FStr(":CONF:FMA:AF:STOR:MODE {0}", ExSpecificAnalysisControl.SelectedValue(x.StorageMode)),
                ExString.FStr(":CONF:FMA:AF:STOR:COUN {0}", x.StorageCount),
                ExString.FStr(":CONF:FMA:AF:MEAS:MOD {0}", ExSpecificAnalysisControl.SelectedValue(x.AudioModulation)),
            })) return false;
            if (!VisaMain.Write(new string[] {
                ExString.FStr(":CONF:FMA:AF:LEFT:HPF {0}", ExSpecificAnalysisControl.SelectedValue(x.LeftFilter.HighPassFilter)),
                ExString.FStr(":CONF:FMA:AF:LEFT:LPF {0}", ExSpecificAnalysisControl.SelectedValue(x.LeftFilter.LowPassFilter)),
                ExString.FStr(":CONF:FMA:AF:LEFT:DEEM {0}", ExSpecificAnalysisControl.SelectedValue(x.LeftFilter.DeEmphasisFilter)),
                ExString.FStr(":CONF:FMA:AF:LEFT:BPF {0}", ExSpecificAnalysisControl.SelectedValue(x.LeftFilter.BandPassFilter))
            })) return false;
            if (!VisaMain.Write(new string[] {
                ExString.FStr(":CONF:FMA:AF:RIGH:HPF {0}", ExSpecificAnalysisControl.SelectedValue(x.RightFilter.HighPassFilter)),
                ExString.FStr(":CONF:FMA:AF:RIGH:LPF {0}", ExSpecificAnalysisControl.SelectedValue(x.RightFilter.LowPassFilter)),
                ExString.FStr(":CONF:FMA:AF:RIGH:DEEM {0}", ExSpecificAnalysisControl.SelectedValue(x.RightFilter.DeEmphasisFilter)),
                ExString.FStr(":CONF:FMA:AF:RIGH:BPF {0}", ExSpecificAnalysisControl.SelectedValue(x.RightFilter.BandPassFilter))
            })) return false;

            // Once all three batches succeed, the result is whatever IsGraphAxisError returns on
            // the digital AF graph segment. SendParameters treats false here as a send error.
            return p.SegGraphAudioAfDigital.IsGraphAxisError();
        }

        /// <summary>
        /// Writes the Rx FM generator: one batch of eleven general settings, then the tone commands
        /// one by one. Unlike the audio senders, it reloads nothing afterwards.
        /// </summary>
        private static bool _SendRxFmSettings(PanelFmAudio p)
        {
            SegmentRxFm x = p.SegRxFm;
            SegmentFmChannel l = p.SegRxFm.LeftChannel;
            SegmentFmChannel r = p.SegRxFm.RightChannel;

            // 各設定値は全てquaryで取得しているのでそれに合わせる
            if (!VisaMain.Write(new string[] {
                ExString.FStr(":CONF:FMA:GEN:RFS:LEV:UNIT {0}", ExSpecificAnalysisControl.SelectedValue(x.LevelUnit)),
                ExString.FStr(":CONF:FMA:GEN:RFS:LEV {0}", x.Level),
                ExString.FStr(":CONF:FMA:GEN:RFS:FREQ {0}MHZ", x.Frequency),
                ExString.FStr(":CONF:FMA:GEN:RFS:STAT {0}", x.Output.ToString()),
                ExString.FStr(":CONF:FMA:GEN:BBM {0}", x.Modulation.ToString()),
                ExString.FStr(":CONF:FMA:FM:GEN {0}", x.FMSignalGeneration.ToString()),
                ExString.FStr(":CONF:FMA:FM:GEN:MOD {0}", ExSpecificAnalysisControl.SelectedValue(x.AudioModulation)),
                ExString.FStr(":CONF:FMA:FM:GEN:AM {0}", x.AMSignalModulation.ToString()),
                ExString.FStr(":CONF:FMA:FM:GEN:AM:DEPT {0}", x.AMDepth.ToString()),
                ExString.FStr(":CONF:FMA:FM:GEN:AM:FREQ {0}", x.AMFrequency.ToString()),
                ExString.FStr(":CONF:FMA:FM:GEN:PIL:DEV {0}", x.FMPilotDeviation.ToString()),
            })) return false;

            // The third command per tone is DEV and carries Deviation, where the audio senders
            // carry ToneLevel. Key 5 on the right gives :CONF:FMA:FM:GEN:RIGH:DEV 5,<deviation>.
            List<string> cmds = new List<string>();
            // L側
            foreach (var i in l.ToneInfos.Keys)
            {
                var toneinfo = l.ToneInfos[i];

                cmds.Add(ExString.FStr(":CONF:FMA:FM:GEN:LEFT {0},{1}", i, toneinfo.Tone));
                cmds.Add(ExString.FStr(":CONF:FMA:FM:GEN:LEFT:FREQ {0},{1}", i, toneinfo.Frequency));
                cmds.Add(ExString.FStr(":CONF:FMA:FM:GEN:LEFT:DEV {0},{1}", i, toneinfo.Deviation));
            }
            // ﾄライフ(=右側)
            foreach (var i in r.ToneInfos.Keys)
            {
                var toneinfo = r.ToneInfos[i];

                cmds.Add(ExString.FStr(":CONF:FMA:FM:GEN:RIGH {0},{1}", i, toneinfo.Tone));
                cmds.Add(ExString.FStr(":CONF:FMA:FM:GEN:RIGH:FREQ {0},{1}", i, toneinfo.Frequency));
                cmds.Add(ExString.FStr(":CONF:FMA:FM:GEN:RIGH:DEV {0},{1}", i, toneinfo.Deviation));
            }

            foreach (string cmd in cmds)
            {
                if (!VisaMain.Write(cmd))
                    return false;
            }
 
            return true;
        }
        #endregion

        /// <summary>
        /// Sets the flag from the instrument's reply list: true when at least one entry starts with
        /// 002 or 102, and forced true on a debug connection. Until this runs the flag keeps its
        /// default false, so every flag-guarded branch in the load, send and read methods is
        /// skipped.
        /// </summary>
        public static void LoadX02Enabled()
        {
            // Where is lazy, so the filter runs when Count is called on the next line.
            IEnumerable<string> x02Hits = ExString.QStrList("sysinfo? 7", 300).Cast<string>().Where(code => code.StartsWith("002") || code.StartsWith("102"));
            IsX02Enabled = 0 < x02Hits.Count();
            if (VisaMain.IsDebugConnect) IsX02Enabled = true;
        }
    }
}
