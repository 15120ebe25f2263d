/*
 * Sends settings and measurement queries for the NR applet through VisaMain and turns the replies
 * into UI values, result objects and graph points. Graph readers first look up a trace length in
 * tables keyed by upper-case bandwidth and subcarrier-spacing strings. They then request that many
 * points and size the read buffer from the same count. ApplySettings writes the whole panel in a
 * fixed order, records each write's outcome in the panel's State flags and stops at the first
 * failed write; each Set method repeats one of those steps alone. The class holds no fields of its
 * own, so all shared state lives in VisaMain, the PanelNR passed in and the result objects being
 * filled. CheckENDC supplies the detail entry count that GetFDM_SemDetail later loops over, so
 * CheckENDC has to run first.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;
using System.Windows;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using System.IO.Ports;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    /// <summary>
    /// Static wrappers around VisaMain for the NR applet. Each Set method writes one command and
    /// stores the write result in the matching State flag on the panel. Each Get method returns the
    /// instrument's reply, sometimes mapped to the spelling the UI uses.
    /// </summary>
    internal class VisaNR
    {
        /// <summary>
        /// FDDのアプリケーションを初期化する。
        /// </summary>
        /// <param name="rsname">リソース名</param>
        /// <param name="app">アプリ種別</param>
        /// <param name="std">標準方式</param>
        /// <returns>初期化結果</returns>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            // The initial true is never read, because the Connect result replaces it on the next
            // statement.
            bool flg = true;

            // The cellular application is initialised only after the connection succeeds;
            // otherwise the Connect result is returned unchanged.
            flg = VisaMain.Connect(rsname);
            if (flg)
            {
                // This line is reached only with a live connection, and its result becomes the
                // return value. A false return can therefore come from either step, and the caller
                // gets no sign of which one failed.
                flg = VisaMain.InitApplication_Cellular(app, std);
            }
            return flg;
        }




        /// <summary>
        /// 測定器のポート情報を取得する。
        /// </summary>
        /// <returns>GET成功:true GET失敗false</returns>
        public static bool GetPort(out int input, out int output, out string output_str)
        {

            // The bool and all three out values come straight from VisaMain.GetPort, with no
            // mapping or defaults added here, so the caller sees exactly what that call produced.
            return VisaMain.GetPort(out input, out output, out output_str);

        }



        /// <summary>
        /// 可変モードでCBW指定（５ＭＨｚ出力解析長指定に使用
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅のサンプル数</returns>
        public static int _FindReadLen(Dictionary<string, int> list, string cbw)
        {
            // Keys in the tables are upper case, so a UI value such as "5MHz" must be upper-cased
            // to match. An unknown bandwidth falls back to the 5MHZ entry. A null cbw throws here.
            cbw = cbw.ToUpper();
            if (!(list.ContainsKey(cbw)))
            {
                cbw = "5MHZ";
            }

            // The 5MHZ fallback is looked up with the plain indexer. Any single-level table passed
            // in must therefore contain a 5MHZ key, or an unknown bandwidth ends in
            // KeyNotFoundException instead of a length.
            return list[cbw];
        }

        

        /// <summary>
        /// SCSとCBWの二つによる出力解読長の取得
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅のサンプル数</returns>
        public static int _FindReadLen(Dictionary<string, Dictionary<string, int>> list, string scs, string cbw)
        {
            // Upper-casing lets UI spellings such as "30kHz" and "20MHz" match the table keys
            // "30KHZ" and "20MHZ". ToUpper follows the current culture, and every table key here
            // is plain ASCII letters, digits and a dot.
            cbw = cbw.ToUpper();
            scs = scs.ToUpper();

            // An unknown subcarrier spacing falls back to 30KHZ, and then an unknown bandwidth
            // falls back to 5MHZ. Both fallbacks assume those keys exist in every table passed in.
            if (!(list.ContainsKey(scs)))
            {
                scs = "30KHZ";
            }

            if (!(list[scs].ContainsKey(cbw)))
            {
                cbw = "5MHZ";
            }

            // For example, scs "15kHz" and cbw "45MHz" become "15KHZ" and "45MHZ". The row exists
            // but has no 45MHZ entry, so cbw becomes 5MHZ, and with the all-measurement table the
            // result is 300.
            return list[scs][cbw];
        }

        
        /// <summary>
        /// EUTRAのBWとCBWの二つによる出力解読長の取得
        /// </summary>
        /// <returns>指定チャネル帯域幅のサンプル数</returns>
        public static int _FindReadLenEutra(Dictionary<string, Dictionary<string, int>> list, string eutrabw, string cbw)
        {
            // Both keys are upper-cased before lookup, just as in the SCS overload, so an EUTRA
            // value such as "1.4MHz" matches the "1.4MHZ" row key.
            cbw = cbw.ToUpper();
            eutrabw = eutrabw.ToUpper();

            // An unknown EUTRA bandwidth falls back to 1.4MHZ, and an unknown NR bandwidth falls
            // back to 5MHZ.
            if (!(list.ContainsKey(eutrabw)))
            {
                eutrabw = "1.4MHZ";
            }

            if (!(list[eutrabw].ContainsKey(cbw)))
            {
                cbw = "5MHZ";
            }

            // For example, with the OBW EUTRA table, eutrabw "2MHz" has no row, so the 1.4MHZ row
            // is used; cbw "20MHz" is found there, and the result is 639.
            return list[eutrabw][cbw];
        }



        /// <summary>
        /// 出力全体で使われる解析長を取得する。
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetAllReadLen(string cbw, string UlSCS)
        {
            // Trace length per subcarrier spacing and NR bandwidth. For example, 30KHZ with 20MHZ
            // gives 612 points. At 15KHZ every bandwidth from 50MHZ up gives the same 3240.
            Dictionary<string, Dictionary<string, int>> AllMeasSampleCountPtnNR = new Dictionary<string, Dictionary<string, int>>()
                {
                    { "15KHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",300},{"10MHZ",624},{"15MHZ",948},{"20MHZ",1272},{"25MHZ",1596},{"30MHZ",1920},{"40MHZ",2592},{"50MHZ",3240},{"60MHZ",3240},{"70MHZ",3240},{"80MHZ",3240},{"90MHZ",3240},{"100MHZ",3240}
                        }
                    },
                    { "30KHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",132},{"10MHZ",288},{"15MHZ",456},{"20MHZ",612},{"25MHZ",780},{"30MHZ",936},{"40MHZ",1272},{"50MHZ",1596},{"60MHZ",1944},{"70MHZ",2268},{"80MHZ",2604},{"90MHZ",2940},{"100MHZ",3276}
                        }
                    },
                    { "60KHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",132},{"10MHZ",132},{"15MHZ",216},{"20MHZ",288},{"25MHZ",372},{"30MHZ",456},{"40MHZ",612},{"50MHZ",780},{"60MHZ",948},{"70MHZ",1116},{"80MHZ",1284},{"90MHZ",1452},{"100MHZ",1620}
                        }
                    }
                };

            // 設定値に合わせた解析長の取得
            return _FindReadLen(AllMeasSampleCountPtnNR, UlSCS, cbw);
        }

        /// <summary>
        /// IBE測定の出力解読長を取得する
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetIbeReadLen(string cbw, string UlSCS)
        {
            // In-band emission trace length per spacing and bandwidth. For example, 15KHZ with
            // 20MHZ gives 106 points, and 15KHZ caps at 270 from 50MHZ up.
            Dictionary<string, Dictionary<string, int>> AllMeasSampleCountPtnIBE = new Dictionary<string, Dictionary<string, int>>()
                {
                    { "15KHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",25},{"10MHZ",52},{"15MHZ",79},{"20MHZ",106},{"25MHZ",133},{"30MHZ",160},{"40MHZ",216},{"50MHZ",270},{"60MHZ",270},{"70MHZ",270},{"80MHZ",270},{"90MHZ",270},{"100MHZ",270}
                        }
                    },
                    { "30KHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",11},{"10MHZ",24},{"15MHZ",38},{"20MHZ",51},{"25MHZ",65},{"30MHZ",78},{"40MHZ",106},{"50MHZ",133},{"60MHZ",162},{"70MHZ",189},{"80MHZ",217},{"90MHZ",245},{"100MHZ",273}
                        }
                    },
                    { "60KHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",11},{"10MHZ",11},{"15MHZ",18},{"20MHZ",24},{"25MHZ",31},{"30MHZ",38},{"40MHZ",51},{"50MHZ",65},{"60MHZ",79},{"70MHZ",93},{"80MHZ",107},{"90MHZ",121},{"100MHZ",135}
                        }
                    }
                };

            // 設定値に合わせた解析長の取得
            return _FindReadLen(AllMeasSampleCountPtnIBE, UlSCS, cbw);
        }

        /// <summary>
        /// EUTRA-測定におけるIBE測定の出力解読長を取得する
        /// </summary>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetIbeReadLenEutra(string cbw, string UlSCS, int Nrb)
        {
            // The outer key is normally the subcarrier spacing, but any nonzero Nrb forces the
            // 15KHZ row.
            string ibecbw = UlSCS;
            // Nrb matters only through this test; its value never reaches the lookup itself. With
            // Nrb 0 and UlSCS "30kHz", the row key becomes "30KHZ" once _FindReadLen upper-cases
            // it, so 10MHZ gives 25 instead of the 50 a nonzero Nrb would give.
            if(Nrb != 0) {
                ibecbw = "15KHZ";
            }

            // The inner keys here are EUTRA bandwidths (1.4MHZ to 20MHZ), so cbw must be an EUTRA
            // bandwidth, not an NR one. For example, 15KHZ with 10MHZ gives 50.
            Dictionary<string, Dictionary<string, int>> AllMeasSampleCountPtnIBECom = new Dictionary<string, Dictionary<string, int>>()
                {
                    { "15KHZ", new Dictionary<string, int>()
                        {
                            {"1.4MHZ",6},{"3MHZ",15},{"5MHZ",25},{"10MHZ",50},{"15MHZ",75},{"20MHZ",100}
                        }
                    },
                    { "30KHZ", new Dictionary<string, int>()
                        {
                            {"1.4MHZ",3},{"3MHZ",8},{"5MHZ",14},{"10MHZ",25},{"15MHZ",38},{"20MHZ",50}
                        }
                    },
                    { "60KHZ", new Dictionary<string, int>()
                        {
                            {"1.4MHZ",2},{"3MHZ",4},{"5MHZ",7},{"10MHZ",13},{"15MHZ",19},{"20MHZ",25}
                        }
                    }
                };

            // 設定値に合わせた解析長の取得
            return _FindReadLen(AllMeasSampleCountPtnIBECom, ibecbw, cbw);
        }

        /// <summary>
        /// OBW測定の出力解読長を取得する
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetObwReadLen(string cbw)
        {
            // The table is rebuilt on every call, like every length table in this class. The
            // lookup upper-cases cbw, so "20MHz" yields 597, and a bandwidth not listed yields the
            // 5MHZ value 149.
            Dictionary<string, int> sampleCountOBW = new Dictionary<string, int>()
            {
                {"5MHZ",149},{"10MHZ",299},{"15MHZ",447},{"20MHZ",597},{"25MHZ",745},{"30MHZ",895},{"40MHZ",1193},{"50MHZ",1491},{"60MHZ",1789},{"70MHZ",2087},{"80MHZ",2385},{"90MHZ",2683},{"100MHZ",2979}
            };

            // 設定値に合わせた解析長の取得
            return _FindReadLen(sampleCountOBW, cbw);
        }

        /// <summary>
        /// EUTRA測定のOBW測定の出力解読長を取得する
        /// </summary>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetObwReadLenEutra(string cbw, string eutrabw)
        {
            // Outer key is the EUTRA bandwidth and inner key the NR bandwidth. For example, 5MHZ
            // EUTRA with 20MHZ NR gives 747 points.
            Dictionary<string, Dictionary<string, int>> AllMeasSampleCountPtnObwEutra = new Dictionary<string, Dictionary<string, int>>()
                {
                    { "1.4MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",191},{"10MHZ",341},{"15MHZ",489},{"20MHZ",639},{"25MHZ",787},{"30MHZ",937},{"40MHZ",1235},{"50MHZ",1533},{"60MHZ",1831},{"70MHZ",2129},{"80MHZ",2427},{"90MHZ",2725},{"100MHZ",3021}
                        }
                    },
                    { "3MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",239},{"10MHZ",389},{"15MHZ",537},{"20MHZ",687},{"25MHZ",835},{"30MHZ",985},{"40MHZ",1283},{"50MHZ",1581},{"60MHZ",1879},{"70MHZ",2175},{"80MHZ",2473},{"90MHZ",2771},{"100MHZ",3069}
                        }
                    },
                    { "5MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",299},{"10MHZ",449},{"15MHZ",597},{"20MHZ",747},{"25MHZ",895},{"30MHZ",1043},{"40MHZ",1341},{"50MHZ",1639},{"60MHZ",1937},{"70MHZ",2235},{"80MHZ",2533},{"90MHZ",2831},{"100MHZ",3129}
                        }
                    },
                    { "10MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",440},{"10MHZ",597},{"15MHZ",747},{"20MHZ",895},{"25MHZ",1043},{"30MHZ",1193},{"40MHZ",1491},{"50MHZ",1789},{"60MHZ",2087},{"70MHZ",2385},{"80MHZ",2683},{"90MHZ",2981},{"100MHZ",3279}
                        }
                    },
                    { "15MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",597},{"10MHZ",747},{"15MHZ",895},{"20MHZ",1043},{"25MHZ",1193},{"30MHZ",1341},{"40MHZ",1639},{"50MHZ",1937},{"60MHZ",2235},{"70MHZ",2533},{"80MHZ",2831},{"90MHZ",3129},{"100MHZ",3427}
                        }
                    },
                    { "20MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",747},{"10MHZ",895},{"15MHZ",1043},{"20MHZ",1193},{"25MHZ",1341},{"30MHZ",1491},{"40MHZ",1789},{"50MHZ",2087},{"60MHZ",2385},{"70MHZ",2683},{"80MHZ",2981},{"90MHZ",3279},{"100MHZ",3575}
                        }
                    }
                };

            // 設定値に合わせた解析長の取得
            return _FindReadLenEutra(AllMeasSampleCountPtnObwEutra, eutrabw, cbw);
        }

        /// <summary>
        /// SEM測定の出力解読長を取得する
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetSemReadLen(string cbw)
        {
            // These are the NR-only SEM lengths, used when the mode is anything but "CONT". For
            // example, "40MHz" gives 1937 points, and an unlisted bandwidth gives the 5MHZ value
            // 373.
            Dictionary<string, int> sampleCountSEM = new Dictionary<string, int>()
            {
                {"5MHZ",373},{"10MHZ",597},{"15MHZ",821},{"20MHZ",1043},{"25MHZ",1267},{"30MHZ",1491},{"40MHZ",1937},{"50MHZ",2385},{"60MHZ",2831},{"70MHZ",3277},{"80MHZ",3725},{"90MHZ",4171},{"100MHZ",4619}
            };

            // 設定値に合わせた解析長の取得
            return _FindReadLen(sampleCountSEM, cbw);
        }


        /// <summary>
        /// Freq測定の出力解読長を取得する
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetFreqReadLen(string cbw)
        {
            // These are the NR-only frequency-error lengths. They run far larger than the other
            // tables; 100MHZ gives 50809. The read buffer in GetDataOfFreqGraph is that count
            // times ONE_DATA_SIZEMAX, so it grows in step.
            Dictionary<string, int> sampleCountFreq = new Dictionary<string, int>()
            {
                {"5MHZ",4103},{"10MHZ",6567},{"15MHZ",9031},{"20MHZ",11473},{"25MHZ",13937},{"30MHZ",16401},{"40MHZ",21307},{"50MHZ",26235},{"60MHZ",31141},{"70MHZ",36047},{"80MHZ",40975},{"90MHZ",45881},{"100MHZ",50809}
            };

            // 設定値に合わせた解析長の取得
            return _FindReadLen(sampleCountFreq, cbw);
        }

        /// <summary>
        /// EUTRA-Freq測定の出力解読長を取得する
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetFreqReadLen(string cbw, string eutrabw)
        {
            // Same key layout as the OBW EUTRA table. For example, 10MHZ EUTRA with 5MHZ NR gives
            // 9031 points.
            Dictionary<string, Dictionary<string, int>> AllMeasSampleCountPtnFreqEutra = new Dictionary<string, Dictionary<string, int>>()
                {
                    { "1.4MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",4807},{"10MHZ",7249},{"15MHZ",9713},{"20MHZ",12177},{"25MHZ",14641},{"30MHZ",17083},{"40MHZ",22011},{"50MHZ",26917},{"60MHZ",31823},{"70MHZ",36751},{"80MHZ",41657},{"90MHZ",46585},{"100MHZ",51491}
                        }
                    },
                    { "3MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",5577},{"10MHZ",8041},{"15MHZ",10505},{"20MHZ",12969},{"25MHZ",15411},{"30MHZ",17875},{"40MHZ",22781},{"50MHZ",27709},{"60MHZ",32615},{"70MHZ",37543},{"80MHZ",42449},{"90MHZ",47355},{"100MHZ",52283}
                        }
                    },
                    { "5MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",6567},{"10MHZ",9031},{"15MHZ",11495},{"20MHZ",13937},{"25MHZ",16401},{"30MHZ",18865},{"40MHZ",23771},{"50MHZ",28677},{"60MHZ",33605},{"70MHZ",38511},{"80MHZ",43439},{"90MHZ",48345},{"100MHZ",53273}
                        }
                    },
                    { "10MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",9031},{"10MHZ",11495},{"15MHZ",13937},{"20MHZ",16401},{"25MHZ",18865},{"30MHZ",21307},{"40MHZ",26235},{"50MHZ",31141},{"60MHZ",36069},{"70MHZ",40975},{"80MHZ",45881},{"90MHZ",50809},{"100MHZ",55715}
                        }
                    },
                    { "15MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",11495},{"10MHZ",13937},{"15MHZ",16401},{"20MHZ",18865},{"25MHZ",21307},{"30MHZ",23771},{"40MHZ",28677},{"50MHZ",33605},{"60MHZ",38511},{"70MHZ",43439},{"80MHZ",48345},{"90MHZ",53273},{"100MHZ",58179}
                        }
                    },
                    { "20MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",13937},{"10MHZ",16401},{"15MHZ",18865},{"20MHZ",21307},{"25MHZ",23771},{"30MHZ",26235},{"40MHZ",31141},{"50MHZ",36069},{"60MHZ",40975},{"70MHZ",45881},{"80MHZ",50809},{"90MHZ",55715},{"100MHZ",60643}
                        }
                    }
                };

            // 設定値に合わせた解析長の取得
            return _FindReadLenEutra(AllMeasSampleCountPtnFreqEutra, eutrabw, cbw);
        }




        /// <summary>
        /// EUTRA-SEM測定の出力解読長を取得する
        /// </summary>
        /// <param name="cbw">指定チャネル帯域幅</param>
        /// <returns>指定チャネル帯域幅に対応した解析長</returns>
        public static int _GetSemReadLenEutra(string cbw, string eutrabw)
        {
            // Same key layout. For example, 20MHZ EUTRA with 100MHZ NR gives 5513 points.
            Dictionary<string, Dictionary<string, int>> AllMeasSampleCountPtnSemEutra = new Dictionary<string, Dictionary<string, int>>()
                {
                    { "1.4MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",437},{"10MHZ",659},{"15MHZ",883},{"20MHZ",1107},{"25MHZ",1331},{"30MHZ",1553},{"40MHZ",2001},{"50MHZ",2447},{"60MHZ",2893},{"70MHZ",3341},{"80MHZ",3787},{"90MHZ",4235},{"100MHZ",4681}
                        }
                    },
                    { "3MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",507},{"10MHZ",731},{"15MHZ",955},{"20MHZ",1179},{"25MHZ",1401},{"30MHZ",1625},{"40MHZ",2071},{"50MHZ",2519},{"60MHZ",2965},{"70MHZ",3413},{"80MHZ",3859},{"90MHZ",4305},{"100MHZ",4753}
                        }
                    },
                    { "5MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",597},{"10MHZ",821},{"15MHZ",1045},{"20MHZ",1267},{"25MHZ",1491},{"30MHZ",1715},{"40MHZ",2161},{"50MHZ",2607},{"60MHZ",3055},{"70MHZ",3501},{"80MHZ",3949},{"90MHZ",4395},{"100MHZ",4843}
                        }
                    },
                    { "10MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",821},{"10MHZ",1045},{"15MHZ",1267},{"20MHZ",1491},{"25MHZ",1715},{"30MHZ",1937},{"40MHZ",2385},{"50MHZ",2831},{"60MHZ",3279},{"70MHZ",3725},{"80MHZ",4171},{"90MHZ",4619},{"100MHZ",5065}
                        }
                    },
                    { "15MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",1045},{"10MHZ",1267},{"15MHZ",1491},{"20MHZ",1715},{"25MHZ",1937},{"30MHZ",2161},{"40MHZ",2607},{"50MHZ",3055},{"60MHZ",3501},{"70MHZ",3949},{"80MHZ",4395},{"90MHZ",4843},{"100MHZ",5289}
                        }
                    },
                    { "20MHZ", new Dictionary<string, int>()
                        {
                            {"5MHZ",1267},{"10MHZ",1491},{"15MHZ",1715},{"20MHZ",1937},{"25MHZ",2161},{"30MHZ",2385},{"40MHZ",2831},{"50MHZ",3279},{"60MHZ",3725},{"70MHZ",4171},{"80MHZ",4619},{"90MHZ",5065},{"100MHZ",5513}
                        }
                    }
                };

            // 設定値に合わせた解析長の取得
            return _FindReadLenEutra(AllMeasSampleCountPtnSemEutra, eutrabw, cbw);
        }

        /// <summary>
        /// SEMのデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">SemのチャネルBW</param>
        /// <param name="BWEutra">SemのEutra用のBW</param>
        /// <param name="MeasMode">SemのMeasMode</param>
        /// <returns>SEMのデータ</returns>
        public static List<Point> GetDataOfSemGraph(string ChBandWidth, string BWEutra, string MeasMode)
        {
            
            // The list starts empty and is passed by ref to RemoveNonMeasureData, which is the
            // only step here that fills it.
            var data_items = new List<Point>();

            // Zero is only a starting value, because both branches below assign the real length
            // before the query is built.
            int SemReadLen = 0;
            // "CONT" selects the EUTRA length tables keyed by both bandwidths; any other mode uses
            // the NR-only table.
            if (MeasMode == "CONT") {
                //EUTRAの場合の解析長を取得する
                SemReadLen = _GetSemReadLenEutra(ChBandWidth, BWEutra); 
            } else {
                // ChBandWidth arrives in UI spelling and _FindReadLen upper-cases it. For example,
                // "10MHz" gives 597, so the command ends in ", 597" and the buffer is 597 *
                // ONE_DATA_SIZEMAX.
                SemReadLen = _GetSemReadLen(ChBandWidth); // GridSEM出力解析長算出
            }
            // The point count goes into the command, and the read buffer is sized at that count
            // times the per-value maximum. Both must use the same length, or the reply is
            // truncated.
            var xdata = VisaMain.QueryDoubleArray(
                "WAVEFMEAS? 2, 0, " + SemReadLen, SemReadLen * VisaMain.ONE_DATA_SIZEMAX);

            // The SEM, OBW, band-emission, flatness, time-domain and frequency graphs in this
            // class use this helper. The EVM, phase-error and magnitude-error graphs use
            // RemoveNonMeasureData2 instead.
            VisaMain.RemoveNonMeasureData(xdata, ref data_items);



            return data_items;

        }


        /// <summary>
        /// Nr-Short-IQ画面：IQ散布図のデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <returns>IQデータ</returns>
        public static List<Point> GetDataOfIQGraph(string ChBandWidth, string UlSCS, int SymbolPosition)
        {
            // Each constellation point pairs one value from the X reply with the value at the same
            // index in the Y reply.
            int IQReadLen;

            //NRshortの場合の解析長を取得する

            IQReadLen = _GetAllReadLen(ChBandWidth, UlSCS);

            // The X and Y queries use the same length and symbol so that the two arrays pair up
            // index by index.
            var xdata = VisaMain.QueryDoubleArray("WAVEFMEAS? 3, 0, " + IQReadLen + ", " + SymbolPosition, IQReadLen * VisaMain.ONE_DATA_SIZEMAX);
            // The symbol position goes in as a fourth argument here. The band-emission, flatness,
            // OBW and SEM queries send only selector, start 0 and length.
            var ydata = VisaMain.QueryDoubleArray("WAVEFMEAS? 4, 0, " + IQReadLen + ", " + SymbolPosition, IQReadLen * VisaMain.ONE_DATA_SIZEMAX);

            var data_items = new List<Point>();
            // Iterates over xdata, so ydata must be at least as long as xdata.
            for (int i = 0; i < xdata.Count; ++i)
            {
                // Unlike the other graph readers, this one builds its points directly from the two
                // replies and skips RemoveNonMeasureData, so every value in xdata becomes a point.
                data_items.Add(new Point(xdata[i], ydata[i]));
            }

            return data_items;
        }


        /// <summary>
        /// EVM/ResourceBlock-EVM0/PhaseError/MagnitudeError画面：EVM/ResourceBlock-EVM0/PhaseError/MagnitudeErrorのデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">チャネル帯域幅</param>
        /// <returns>EVMデータ</returns>
        public static List<Point> GetDataOfGraphEvm(string ChBandWidth, string UlSCS, string GraphType, int SymbolPosition)
        {
            var data_items = new List<Point>();
            // This uses the same all-measurement table as the IQ, phase-error, magnitude-error and
            // flatness graphs. For example, "60kHz" with "100MHz" gives 1620 points.
            int EvmReadLen;

            //NRshortの場合の解析長を取得する

            EvmReadLen = _GetAllReadLen(ChBandWidth, UlSCS);

            string GetMeasValue = "";

            // Any graph type other than AVG or MAX is treated as AVG.
            switch (GraphType)
            {
                case "AVG":
                    GetMeasValue = "5";
                    break;

                case "MAX":
                    GetMeasValue = "6";
                    break;

                default:
                    GetMeasValue = "5";
                    break;
            }

            // The command reads selector, start 0, length and symbol. For example, AVG at 30kHz
            // and 20MHz with symbol 2 sends "WAVEFMEAS? 5, 0, 612, 2" and reserves 612 *
            // ONE_DATA_SIZEMAX for the reply.
            var data_tate = VisaMain.QueryDoubleArray(
                "WAVEFMEAS? " + GetMeasValue + ", 0, " + EvmReadLen.ToString() + ", " + SymbolPosition.ToString(), EvmReadLen * VisaMain.ONE_DATA_SIZEMAX);

            // The EVM, phase-error and magnitude-error readers all convert their replies with
            // RemoveNonMeasureData2.
            VisaMain.RemoveNonMeasureData2(data_tate, ref data_items);

            return data_items;
        }
        /// <summary>
        /// PhaseError画面：PhaseErrorのデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">出力データ</param>
        /// <returns>PhaseErrorデータ</returns>
        public static List<Point> GetDataOfPhaseErrorGraph(string ChBandWidth, string UlSCS, string GraphType, int SymbolPosition)
        {
            // Phase-error traces use the EVM length table, so for the same bandwidth and spacing
            // they request the same number of points as the EVM graph.
            int EvmReadLen;

            //NRShortの場合の出力データ数を取得する
            EvmReadLen = _GetAllReadLen(ChBandWidth, UlSCS);


            string GetMeasValue = "";

            // Same selection rule as the EVM graph, with its own selector codes.
            switch (GraphType)
            {
                case "AVG":
                    GetMeasValue = "7";
                    break;

                case "MAX":
                    GetMeasValue = "8";
                    break;

                default:
                    GetMeasValue = "7";
                    break;
            }

            // For example, MAX with 5MHz and 15kHz at symbol 0 sends "WAVEFMEAS? 8, 0, 300, 0".
            var ydata = VisaMain.QueryDoubleArray(
                "WAVEFMEAS? " + GetMeasValue + ", 0, " + EvmReadLen.ToString() + ", " + SymbolPosition.ToString(), EvmReadLen * VisaMain.ONE_DATA_SIZEMAX);
            var data_items = new List<Point>();

            VisaMain.RemoveNonMeasureData2(ydata, ref data_items);

            return data_items;
        }

        /// <summary>
        /// MagnitudeError画面：MagnitudeErrorのデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">出力データ</param>
        /// <returns>MagnitudeError</returns>
        public static List<Point> GetDataOfMagnitudeErroGraph(string ChBandWidth, string UlSCS, string GraphType, int SymbolPosition)
        {
            // The magnitude-error selectors 9 and 10 follow the phase-error pair 7 and 8, and the
            // length comes from the same all-measurement table.
            int EvmReadLen;

            //NRshortの場合の出力データ数を取得する
            EvmReadLen = _GetAllReadLen(ChBandWidth, UlSCS);


            string GetMeasValue = "";

            // Same selection rule as the EVM graph, with its own selector codes.
            switch (GraphType)
            {
                case "AVG":
                    GetMeasValue = "9";
                    break;

                case "MAX":
                    GetMeasValue = "10";
                    break;

                default:
                    GetMeasValue = "9";
                    break;
            }

            // For example, AVG at 60kHz and 50MHz sends selector 9 with length 780, followed by
            // the symbol position.
            var ydata = VisaMain.QueryDoubleArray(
                "WAVEFMEAS? " + GetMeasValue + ", 0, " + EvmReadLen.ToString() + ", " + SymbolPosition.ToString(), EvmReadLen * VisaMain.ONE_DATA_SIZEMAX);

            var data_items = new List<Point>();
            VisaMain.RemoveNonMeasureData2(ydata, ref data_items);

            return data_items;
        }



        /// <summary>
        /// NR-Short-BandEmissions画面：BandEmissionsのデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">出力データ</param>
        /// <returns>BandEmissionsデータ</returns>
        public static List<Point> GetDataOfBandEmissionsGraph(string ChBandWidth, string UlSCS, string GraphType, string Unit)
        {
            // Band emissions use the in-band emission table, whose counts are much smaller than
            // the all-measurement ones. For example, 30kHz with 100MHz gives 273 here, against
            // 3276 for the EVM graph.
            int EvmReadLen;
            //NRshortの場合の出力データ数を取得する
            EvmReadLen = _GetIbeReadLen(ChBandWidth, UlSCS);

            string GetMeasValue = "";

            // Only these four type and unit pairs set a selector. Any other pair leaves
            // GetMeasValue empty in the command.
            if (GraphType == "AVG" && Unit == "dB")
            {
                GetMeasValue = "11";

            }
            else if ((GraphType == "MAX" && Unit == "dB"))
            {
                GetMeasValue = "12";
            }

            else if ((GraphType == "AVG" && Unit == "dBc"))
            {
                GetMeasValue = "13";
            }

            else if ((GraphType == "MAX" && Unit == "dBc"))
            {
                GetMeasValue = "14";
            }


            // The GraphType and Unit comparisons are exact and case-sensitive. For example, AVG
            // with "dBc" at 15kHz and 20MHz sends "WAVEFMEAS? 13, 0, 106", with no symbol
            // argument.
            var ydata = VisaMain.QueryDoubleArray(
                "WAVEFMEAS? " + GetMeasValue + ", 0, " + EvmReadLen.ToString(), EvmReadLen * VisaMain.ONE_DATA_SIZEMAX);

            //X軸：Resource Block/offset Resource Block
            //Y軸：PSD

            var data_items = new List<Point>();
            // Band-emission replies go through the same helper as the OBW and SEM traces, not the
            // one used by the EVM-style graphs.
            VisaMain.RemoveNonMeasureData(ydata, ref data_items);

            return data_items;
        }


        /// <summary>
        /// EUTRA-Short-BandEmissions画面：BandEmissionsのデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">出力データ</param>
        /// <returns>BandEmissionsデータ</returns>
        public static List<Point> GetDataOfBandEmissionsGraphEutra(string ChBandWidth, string UlSCS, int Nrb, string GraphType, string Unit)
        {
            // If the bandwidth has no entry in the EUTRA rows, for example "50MHz", the lookup
            // falls back to that row's 5MHZ entry. ChBandWidth should therefore carry a value from
            // the EUTRA list.
            int EvmReadLen;
            //EUTRAの場合の出力データ数を取得する
            EvmReadLen = _GetIbeReadLenEutra(ChBandWidth, UlSCS, Nrb);

            string GetMeasValue = "";

            // Same four pairs as the NR variant, with the EUTRA selector codes.
            if (GraphType == "AVG" && Unit == "dB")
            {
                GetMeasValue = "18";

            }
            else if ((GraphType == "MAX" && Unit == "dB"))
            {
                GetMeasValue = "19";
            }

            else if ((GraphType == "AVG" && Unit == "dBc"))
            {
                GetMeasValue = "20";
            }

            else if ((GraphType == "MAX" && Unit == "dBc"))
            {
                GetMeasValue = "21";
            }


            // For example, Nrb 3 forces the 15KHZ row whatever UlSCS says, so "20MHz" gives 100,
            // and MAX with "dB" sends "WAVEFMEAS? 19, 0, 100".
            var ydata = VisaMain.QueryDoubleArray(
                "WAVEFMEAS? " + GetMeasValue + ", 0, " + EvmReadLen.ToString(), EvmReadLen * VisaMain.ONE_DATA_SIZEMAX);

            //X軸：Resource Block/offset Resource Block
            //Y軸：PSD

            var data_items = new List<Point>();
            VisaMain.RemoveNonMeasureData(ydata, ref data_items);

            return data_items;
        }

        /// <summary>
        /// OBW画面：OBWデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">OBWのチャネルBW</param>
        /// <param name="BWEutra">OBWのEutra用のBW</param>
        /// <param name="MeasMode">OBWのMeasMode</param>
        /// <returns>OBWデータ</returns>
        public static List<Point> GetDataOfObwGraph(string ChBandWidth, string BWEutra, string MeasMode)
        {
            var data_items = new List<Point>();
            int ObwReadLen = 0;

            // Only the exact upper-case string "CONT" selects the EUTRA table; "cont" or any other
            // mode text falls through to the NR table.
            if (MeasMode == "CONT") {
                // _GetObwReadLenEutra takes the NR bandwidth first and the EUTRA bandwidth second,
                // then hands them to _FindReadLenEutra in the opposite order, so swapping the
                // arguments here would index the wrong table level.
                ObwReadLen = _GetObwReadLenEutra(ChBandWidth, BWEutra);  //EUTRAの場合の解析長を取得する
            } else { 
                ObwReadLen = _GetObwReadLen(ChBandWidth);
            }

            // For example, in CONT mode with NR "10MHz" and EUTRA "3MHz", the length is 389 and
            // the command is "WAVEFMEAS? 1, 0, 389".
            var xdata = VisaMain.QueryDoubleArray(
                "WAVEFMEAS? 1, 0, " + ObwReadLen, ObwReadLen * VisaMain.ONE_DATA_SIZEMAX);

            VisaMain.RemoveNonMeasureData(xdata, ref data_items);

            return data_items;
        }


        /// <summary>
        /// SpectrumFlatnessGraph画面：SpectrumFlatnessGraphのデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">出力データ</param>
        /// <returns>FlatnessGraphデータ</returns>
        public static List<Point> GetDataOfGraphSpectrumFlatness(string ChBandWidth, string UlSCS, string GraphType)
        {
            var data_items = new List<Point>();
            // Flatness reads the same all-measurement lengths as the EVM graphs but sends no
            // symbol argument.
            int FlatnessGraphReadLen;

            //NRshortの場合の出力データ数を取得する
            FlatnessGraphReadLen = _GetAllReadLen(ChBandWidth, UlSCS);
            string GetMeasValue = "";

            // MIN exists only for flatness; unknown types fall back to AVG.
            switch (GraphType)
            {
                case "AVG":
                    GetMeasValue = "15";
                    break;

                case "MAX":
                    GetMeasValue = "16";
                    break;

                case "MIN":
                    GetMeasValue = "17";
                    break;

                default:
                    GetMeasValue = "15";
                    break;
            }

            // For example, MIN at 30kHz and 40MHz sends "WAVEFMEAS? 17, 0, 1272".
            var ydata = VisaMain.QueryDoubleArray(
                "WAVEFMEAS? " + GetMeasValue + ", 0, " + FlatnessGraphReadLen.ToString(), FlatnessGraphReadLen * VisaMain.ONE_DATA_SIZEMAX);
            VisaMain.RemoveNonMeasureData(ydata, ref data_items);


            return data_items;
        }

        /// <summary>
        /// TimeDomainGraph画面：TimeDomainGraphのデータを取得する
        /// </summary>
        /// <param name="format">出力形式</param>
        /// <param name="frame">フレーム</param>
        /// <returns>TimeDomainGraph</returns>
        public static List<Point> GetDataOfGraphTimeDomain(string format, string frame)
        {
            var data_items = new List<Point>();

            // The read length matches the 2200 points requested from start offset -200 in the
            // command below.
            int TimeReadLen = 2200;

            // This query has its own name and a fixed length, so unlike every other graph here its
            // point count does not follow the panel's bandwidth or spacing. format and frame are
            // strings converted with the ToInt extension before being placed in the text.
            var data_Time = VisaMain.QueryDoubleArray(
                "WAVEFMEAS_TIME? " + format.ToInt() + ", -200, 2200" + ", " + frame.ToInt(), TimeReadLen * VisaMain.ONE_DATA_SIZEMAX);
            VisaMain.RemoveNonMeasureData(data_Time, ref data_items);

            return data_items;
        }


        /// <summary>
        /// FreqGraph画面：FrequencyErrorGraphのデータを取得する
        /// </summary>
        /// <param name="ChBandWidth">Freqのチャネル帯域幅</param>
        /// <param name="BWEutra">FreqのEutraのチャネル帯域幅</param>
        /// <param name="MeasMode">FreqのMeasurement Mode</param>
        /// <returns>Freqデータ</returns>
        public static List<Point> GetDataOfFreqGraph(string ChBandWidth, string BWEutra, string MeasMode)
        {
            var data_items = new List<Point>();
            int FreqReadLen = 0;

            // This follows the same "CONT" rule as the SEM and OBW readers. _GetFreqReadLen is
            // overloaded, and the two-argument form is the EUTRA lookup.
            if (MeasMode == "CONT") {
                // EutraモードならEutraでの解析長を取得する
                FreqReadLen = _GetFreqReadLen(ChBandWidth, BWEutra);
            } else { 
                FreqReadLen = _GetFreqReadLen(ChBandWidth);
            }
            
            // The leading 1 is an int concatenated into the string. Outside CONT at 20MHz the text
            // is "WAVEFMEAS_FREQ? 1,0, 11473", and the buffer is 11473 * ONE_DATA_SIZEMAX.
            var xdata = VisaMain.QueryDoubleArray(
                "WAVEFMEAS_FREQ? " + 1 + ",0" + ", " + FreqReadLen, FreqReadLen * VisaMain.ONE_DATA_SIZEMAX);

            // The replacement runs before RemoveNonMeasureData, so that helper sees -150.0
            // wherever the reply held 999.99.
            for (int i = 0; i < xdata.Count; i++)
            {
                // An exact-match comparison on the double; every reply value of 999.99 is
                // rewritten to -150.0 before the points are built.
                if (xdata[i] == 999.99)
                {
                    xdata[i] = -150.0;
                }
            }

            VisaMain.RemoveNonMeasureData(xdata, ref data_items);



            return data_items;
        }

        #region OnOffController

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのMEAS STATUSを取得する
        /// </summary>
        public static bool GetFDM_MeasurementStatus(MeasurementResultStatus Status)
        {
            bool ret = true;

            // The code from QueryInt is matched against the listed values. Only the chosen text
            // reaches Status, never the number itself.
            int result = VisaMain.QueryInt("MSTAT?");
            string Text;
            // The method always returns true; only the status text varies. Any code not listed,
            // including 1, is reported with the text beginning "9:".
            switch (result)
            {
                case 0:
                    // 測定正常完了
                    Text = "0: Measurement completed normally";
                    break;
                case 2:
                    // <Over input Level
                    Text = "2: Over level";
                    break;
                case 3:
                    // <Under input Level
                    Text = "3: Under level";
                    break;
                case 4:
                    // 測定失敗
                    Text = "4: Measurement failed";
                    break;
                case 5:
                    // Sync-Word not detected
                    Text = "5: Synchronization word not detected";
                    break;
                case 12:
                     // Tx 測定処理がタイムアウト
                    Text = "12: Tx measurement timeout";
                    break;
                case 13:
                     // Rx 測定中にエラー
                    Text = "13: Rx measurement failed";
                    break;
                case 20:
                    // NR Virtual Link 未接続
                    Text = "20: Measurement impossible";
                    break;
                default:
                    // その他
                    Text = "9: Measurement in progress or not measured";
                    break;
            }

            // Status gets only the text. The caller cannot recover the numeric code from Status,
            // and the unlisted codes all share the same text.
            Status.SetResults(Text);

            return ret;
        }

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのPower Measurementを獲得する
        /// </summary>
        public static bool GetFDM_PowerMeasurement(FundamentalResult TxPwr, FundamentalResult ChPwr)
        {
            bool ret = true;

            List<double> aTxPwr = new List<double>();
            // The empty list created above is replaced at once by the query's list. If the reply
            // holds fewer than three values, the indexers below throw ArgumentOutOfRangeException.
            aTxPwr = VisaMain.QueryDoubleArray("POWER? TTL");
            // Each reply must hold at least three values; they fill the result after a leading
            // NaN, in reply order.
            TxPwr.SetResults(double.NaN, aTxPwr[0], aTxPwr[1], aTxPwr[2]);

            List<double> aChPwr = new List<double>();
            aChPwr = VisaMain.QueryDoubleArray("CHPWR? TTL");
            // The channel-power reply uses the same three-value layout as the total-power reply,
            // filled in the same order.
            ChPwr.SetResults(double.NaN, aChPwr[0], aChPwr[1], aChPwr[2]);

            return ret;
        }

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのMODULATION ANALYZEを獲得する
        /// </summary>
        public static bool GetFDM_ModulationAnalysis(FundamentalResult CarFreq, FundamentalResult CarFreqErrHz , FundamentalResult CarFreqErrPpm, FundamentalResult Evm, FundamentalResult RefEvm, FundamentalResult PeakEvm, FundamentalResult PhaseErr, FundamentalResult MagErr, FundamentalResult Rho, FundamentalResult CarLeak)
        {
            bool ret = true;

            string result = "";

            // Every later modulation query runs only if the carrier frequency query succeeds;
            // otherwise the other results are left as they were.
            ret = VisaMain.Query("CARRF? AVG", out result);
            if (ret)
            {
                // double.Parse with InvariantCulture expects a '.' decimal separator, so a
                // non-numeric reply throws FormatException here even though the query reported
                // success.
                double targclf = double.Parse(result, CultureInfo.InvariantCulture);

                // Hz to MHz, for example 3500000000 becomes 3500.
                CarFreq.SetResults(double.NaN, (targclf / 1000000));

                List<double> aFreqErr = new List<double>();

                // For example, the reply 0.1, 350, 0.2, 700, 0.3, 1050 puts 0.1, 0.2 and 0.3 into
                // the ppm result and 350, 700 and 1050 into the Hz result.
                aFreqErr = VisaMain.QueryDoubleArray("CFERR? TTL");
                // This reply interleaves ppm and Hz: even indices 0, 2 and 4 are ppm and odd
                // indices 1, 3 and 5 are Hz, so it needs six values.
                CarFreqErrPpm.SetResults(double.NaN, aFreqErr[0], aFreqErr[2], aFreqErr[4]);
                CarFreqErrHz.SetResults(double.NaN, aFreqErr[1], aFreqErr[3], aFreqErr[5]);

                List<double> aEvm = new List<double>();
                // EVM and every modulation result after it use the three-value layout, each filled
                // from indices 0 to 2 of its own reply.
                aEvm = VisaMain.QueryDoubleArray("EVM? TTL");
                Evm.SetResults(double.NaN, aEvm[0], aEvm[1], aEvm[2]);

                List<double> aRefEvm = new List<double>();
                aRefEvm = VisaMain.QueryDoubleArray("RSEVM? TTL");
                RefEvm.SetResults(double.NaN, aRefEvm[0], aRefEvm[1], aRefEvm[2]);


                List<double> aPeakEvm = new List<double>();
                aPeakEvm = VisaMain.QueryDoubleArray("PVECTERR? TTL");
                PeakEvm.SetResults(double.NaN, aPeakEvm[0], aPeakEvm[1], aPeakEvm[2]);

                List<double> aPhaseErr = new List<double>();
                aPhaseErr = VisaMain.QueryDoubleArray("PHASEERR? TTL");
                PhaseErr.SetResults(double.NaN, aPhaseErr[0], aPhaseErr[1], aPhaseErr[2]);

                List<double> aMagErr = new List<double>();
                aMagErr = VisaMain.QueryDoubleArray("MAGTDERR? TTL");
                MagErr.SetResults(double.NaN, aMagErr[0], aMagErr[1], aMagErr[2]);

                List<double> aRho = new List<double>();
                aRho = VisaMain.QueryDoubleArray("RHO? TTL");
                Rho.SetResults(double.NaN, aRho[0], aRho[1], aRho[2]);

                List<double> aCarLeak = new List<double>();
                aCarLeak = VisaMain.QueryDoubleArray("CARRLEAK? TTL");
                CarLeak.SetResults(double.NaN, aCarLeak[0], aCarLeak[1], aCarLeak[2]);
            }

            // The returned flag reflects only the carrier-frequency query, because the array
            // queries after it never change ret.
            return ret;
        }

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのInBand Emissionsを獲得する
        /// </summary>
        public static bool GetFDM_InBandEmissions2(FundamentalResult General, FundamentalResult IqImage, FundamentalResult CarLeak, FundamentalResult LimitWorstGeneral, FundamentalResult LimitWorstIqImage, FundamentalResult LimitWorstCarLeak, FundamentalResult InBandEmissionMar, FundamentalResult InBandJudgment,  bool VerENDC)
        {
            bool ret = true;

            string result = "";
            double dval = 0;

            List<double> aGeneral = new List<double>();
            List<double> aIqImage = new List<double>();
            List<double> aCarLeak = new List<double>();

            // These three array queries always run, whatever VerENDC says, and their results never
            // affect ret.
            aGeneral = VisaMain.QueryDoubleArray("INBANDE_GEN? TTL");
            General.SetResults(double.NaN, aGeneral[0], aGeneral[1], aGeneral[2]);


            aIqImage = VisaMain.QueryDoubleArray("INBANDE_IMG? TTL");
            IqImage.SetResults(double.NaN, aIqImage[0], aIqImage[1], aIqImage[2]);

            aCarLeak = VisaMain.QueryDoubleArray("INBANDE_LEAK? TTL");
            CarLeak.SetResults(double.NaN, aCarLeak[0], aCarLeak[1], aCarLeak[2]);

            // The limit, margin and pass queries run only with ENDC. Each one runs only if the
            // previous query succeeded, and the returned flag reflects the first failure.
            if (VerENDC)
            {
                ret = VisaMain.Query("INBANDE_GENUL?", out result);
                if (ret)
                {
                    // Each limit and margin reply is a single number, stored with a one-argument
                    // SetResults and no leading NaN, unlike the three-value array results.
                    dval = double.Parse(result, CultureInfo.InvariantCulture);
                    LimitWorstGeneral.SetResults(dval);

                    ret = VisaMain.Query("INBANDE_IMGUL?", out result);
                    if (ret)
                    {
                        dval = double.Parse(result, CultureInfo.InvariantCulture);
                        LimitWorstIqImage.SetResults(dval);

                        ret = VisaMain.Query("INBANDE_LEAKUL?", out result);

                        if (ret)
                        {
                            dval = double.Parse(result, CultureInfo.InvariantCulture);
                            LimitWorstCarLeak.SetResults(dval);
                            ret = VisaMain.Query("INBANDE_MARG?", out result);

                            if (ret)
                            {
                                dval = double.Parse(result, CultureInfo.InvariantCulture);
                                InBandEmissionMar.SetResults(dval);
                                ret = VisaMain.Query("INBANDEPASS?", out result);

                                if (ret)
                                {
                                    // "-" means no judgement is available, so the result is
                                    // cleared. Any reply other than "PASS" counts as fail.
                                    if (result == "-")
                                    {
                                        InBandJudgment.ResetAll();
                                    }
                                    else
                                    {
                                        // The comparison is exact and case-sensitive, so a reply
                                        // such as "pass" or "PASS " sets passed to false.
                                        bool bval = (result == "PASS" ? true : false);
                                        InBandJudgment.SetResults(passed: bval);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // When VerENDC is false the method returns true without touching the five limit,
            // margin and judgement results, so they keep whatever they held before.
            return ret;
        }


        /// <summary>
        /// FDD周波数変換OFF対応：FDMのInBand Emissionsを獲得する
        /// </summary>
        public static bool GetFDM_InBandEmissionsEutra(FundamentalResult General, FundamentalResult IqImage, FundamentalResult CarLeak, FundamentalResult LimitWorstGeneral, FundamentalResult LimitWorstIqImage, FundamentalResult LimitWorstCarLeak, FundamentalResult InBandEmissionMar, FundamentalResult InBandJudgment)
        {
            bool ret = true;

            string result = "";
            double dval = 0;

            List<double> aGeneral = new List<double>();
            List<double> aIqImage = new List<double>();
            List<double> aCarLeak = new List<double>();

            // These are the EUTRA forms of the three array queries; the indices and the leading
            // NaN match the NR method.
            aGeneral = VisaMain.QueryDoubleArray("INBANDE_GEN_EUTRA? TTL");
            General.SetResults(double.NaN, aGeneral[0], aGeneral[1], aGeneral[2]);

            aIqImage = VisaMain.QueryDoubleArray("INBANDE_IMG_EUTRA? TTL");
            IqImage.SetResults(double.NaN, aIqImage[0], aIqImage[1], aIqImage[2]);

            aCarLeak = VisaMain.QueryDoubleArray("INBANDE_LEAK_EUTRA? TTL");
            CarLeak.SetResults(double.NaN, aCarLeak[0], aCarLeak[1], aCarLeak[2]);

            // Unlike the NR variant, this chain always runs, and it stops at the first failed
            // query.
            ret = VisaMain.Query("INBANDE_GENUL_EUTRA?", out result);
            if (ret)
            {
                dval = double.Parse(result, CultureInfo.InvariantCulture);
                LimitWorstGeneral.SetResults(dval);

                ret = VisaMain.Query("INBANDE_IMGUL_EUTRA?", out result);
                if (ret)
                {
                    dval = double.Parse(result, CultureInfo.InvariantCulture);
                    LimitWorstIqImage.SetResults(dval);

                    ret = VisaMain.Query("INBANDE_LEAKUL_EUTRA?", out result);

                    if (ret)
                    {
                        dval = double.Parse(result, CultureInfo.InvariantCulture);
                        LimitWorstCarLeak.SetResults(dval);
                        ret = VisaMain.Query("INBANDE_MARG_EUTRA?", out result);
                        if (ret)
                        {
                            dval = double.Parse(result, CultureInfo.InvariantCulture);
                            InBandEmissionMar.SetResults(dval);
                            ret = VisaMain.Query("INBANDEPASS_EUTRA?", out result);
                            if (ret)
                            {
                                // The "-" handling matches the NR method: ResetAll clears the
                                // judgement, and any other reply sets pass only when it is exactly
                                // "PASS".
                                if (result == "-")
                                {
                                    InBandJudgment.ResetAll();
                                }
                                else
                                {
                                    bool bval = (result == "PASS" ? true : false);
                                    InBandJudgment.SetResults(passed: bval);
                                }

                            }
                        }
                    }
                }
            }

            // The flag is true only when all five chained EUTRA queries succeed. Otherwise it is
            // the result of the first query that failed.
            return ret;
        }


        /// <summary>
        /// FDD周波数変換OFF対応：FDMのACLRを獲得する
        /// </summary>
        public static bool GetFDM_ACLR(FundamentalResult EUTRA_LOW, FundamentalResult EUTRA_UP, FundamentalResult UTRA_ACLR2_LOW, FundamentalResult UTRA_ACLR1_LOW,
FundamentalResult UTRA_ACLR1_UP, FundamentalResult UTRA_ACLR2_UP)
        {
            bool ret = true;

            List<double> aClrValue = new List<double>();

            // Each block of six holds one value per column, and the three blocks fill the second
            // to fourth slots of each result after the leading NaN.
            aClrValue = VisaMain.QueryDoubleArray("ACLR? TTL");

            // The reply holds 18 values in three blocks of six. Column k takes indices k, k+6 and
            // k+12. For example, EUTRA_UP uses 1, 7 and 13.
            EUTRA_LOW.SetResults(double.NaN, aClrValue[0], aClrValue[6], aClrValue[12]);
            EUTRA_UP.SetResults(double.NaN, aClrValue[1], aClrValue[7], aClrValue[13]);
            // The ACLR2 pair sits at columns 2 and 5, around the ACLR1 pair at columns 3 and 4, so
            // the low and up sides of one ratio are not next to each other in the reply.
            UTRA_ACLR2_LOW.SetResults(double.NaN, aClrValue[2], aClrValue[8], aClrValue[14]);
            UTRA_ACLR1_LOW.SetResults(double.NaN, aClrValue[3], aClrValue[9], aClrValue[15]);
            UTRA_ACLR1_UP.SetResults(double.NaN, aClrValue[4], aClrValue[10], aClrValue[16]);
            UTRA_ACLR2_UP.SetResults(double.NaN, aClrValue[5], aClrValue[11], aClrValue[17]);

            // ret is never set to false here, so the returned flag carries no information about
            // the ACLR query.
            return ret;
        }

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのOBWを獲得する
        /// </summary>
        public static bool GetFDM_OBW(ObwResultMHz ObwResult)
        {
            bool ret = true;

            string result = "";
            double dObw = 0;
            double dLower = 0;
            double dUpper = 0;
            double dCenter = 0;
            // Each frequency is read only if the previous query succeeded, and results are stored
            // only when all four succeed. Hz are converted to MHz, for example 100000000 becomes
            // 100.
            ret = VisaMain.Query("OBW?", out result);
            if (ret)
            {
                dObw = double.Parse(result, CultureInfo.InvariantCulture);
                ret = VisaMain.Query("OBWFREQ? UPPER", out result);
                if (ret)
                {
                    dUpper = double.Parse(result, CultureInfo.InvariantCulture);
                    ret = VisaMain.Query("OBWFREQ? LOWER", out result);
                    if (ret)
                    {
                        dLower = double.Parse(result, CultureInfo.InvariantCulture);
                        ret = VisaMain.Query("OBWFREQ? CENTER", out result);
                        if (ret)
                        {
                            dCenter = double.Parse(result, CultureInfo.InvariantCulture);
                            // The upper edge is queried before the lower edge, but the values are
                            // passed lower first.
                            ObwResult.SetResultsMHz((dObw / 1000000), (dLower / 1000000), (dUpper / 1000000), (dCenter / 1000000));
                        }
                    }
                }
            }
            // If any query fails, the values parsed so far are dropped and ObwResult keeps what it
            // held before. The returned flag is the failing query's result.
            return ret;
        }

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのSEMのSEMの判定を獲得する
        /// </summary>
        public static bool GetFDM_SemJudge(FundamentalResult Judgement)
        {
            bool ret = true;

            string result = "";

            // The query's own success is not checked, and the method always returns true.
            VisaMain.Query("SEMPASS?", out result);
            if (result == "-")
            {
                Judgement.ResetAll();
            }
            else
            {
                // Only the exact reply "PASS" sets passed to true; any other text other than "-"
                // records a fail.
                bool bval = (result == "PASS" ? true : false);
                Judgement.SetResults(passed: bval);

            }
            return ret;
        }

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのSEM獲得する
        /// </summary>
        public static bool GetFDM_Sem(List<SpectrumEmissionMaskMHzResult> NRSpectrumEmissionMaskResultTest, bool VerENDC)
        {
            bool ret = true;

            int i;

            List<double> aChValue = new List<double>();

            // Both replies are always queried, even without ENDC, when aFValue is never read.
            aChValue = VisaMain.QueryDoubleArray("TTL_WORST_SEM_LV?");

            List<double> aFValue = new List<double>();

            // With ENDC, the loop reads this reply only at even indices up to 14, so it needs at
            // least 15 values.
            aFValue = VisaMain.QueryDoubleArray("TTL_WORST_SEM?");

            // Exactly 8 entries are filled. Each reads a value pair at indices i*2 and i*2+1, so
            // the level reply needs 16 values and the list needs 8 items. Without ENDC the second
            // value is NaN.
            for (i = 0; i < 8; i++)
            {
                // For example, at i = 3 with ENDC, the level is aChValue[6], the second value is
                // aFValue[6], and the frequency is aChValue[7], where 3512500000 is stored as
                // 3512.5.
                if (VerENDC)
                {
                    // The second of each level pair is a frequency in Hz, stored in MHz.
                    NRSpectrumEmissionMaskResultTest[i].SetResultsMHz(aChValue[i * 2], aFValue[i * 2], (aChValue[(i * 2) + 1] / 1000000));
                }
                else
                {
                    // Without ENDC the second slot is NaN, but the level and the MHz frequency
                    // come from the same level-reply pair as in the ENDC branch.
                    NRSpectrumEmissionMaskResultTest[i].SetResultsMHz(aChValue[i * 2], double.NaN, (aChValue[(i * 2) + 1] / 1000000));

                }
            }

            return ret;
        }

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのSEMのDetailedResultを獲得する
        /// </summary>
        public static bool GetFDM_SemDetail(List<SpectrumEmissionMaskMHzResult> NRSpectrumEmissionMaskDetailResultTest, bool VerENDC, int SEM_FREQ_NUM)
        {
            bool ret = true;

            int i;
            int FreqNum;
            // The result list is not grown here, so it must already hold at least FreqNum items.
            // With FreqNum 0 the loop body never runs and the method still returns true.
            FreqNum = SEM_FREQ_NUM;       //念のため変数に

            List<double> aChValue = new List<double>();

            // These detail replies are read afresh on every call. The loop relies on the level
            // reply still holding at least 2 * FreqNum values and the second reply at least 2 *
            // FreqNum - 1.
            aChValue = VisaMain.QueryDoubleArray("TTL_WORST_SEM_DET_LV?");

            List<double> aFValue = new List<double>();

            aFValue = VisaMain.QueryDoubleArray("TTL_WORST_SEM_DET?");

            // SEM_FREQ_NUM comes from CheckENDC as half the length of the same detail reply, so
            // the loop stays within that reply.
            for (i = 0; i < FreqNum; i++)
            {
                if (VerENDC)
                {
                    // For example, at i = 0 the entry takes aChValue[0] as the level, aFValue[0]
                    // as the second value, and aChValue[1] divided by 1000000 as the frequency in
                    // MHz.
                    NRSpectrumEmissionMaskDetailResultTest[i].SetResultsMHz(aChValue[i * 2], aFValue[i * 2], (aChValue[(i * 2) + 1] / 1000000));

                }
                else
                {
                    NRSpectrumEmissionMaskDetailResultTest[i].SetResultsMHz(aChValue[i * 2], double.NaN, (aChValue[(i * 2) + 1] / 1000000));

                }
            }

            return ret;
        }

        /// <summary>
        /// FDD周波数変換OFF対応：FDMのSpectrumFlatnessを獲得する
        /// </summary>
        public static bool GetFDM_SpectrumFlatness(FundamentalResult _3MHzR1P, FundamentalResult _3MHzR1M, FundamentalResult _3MHzR2P, FundamentalResult _3MHzR2M, FundamentalResult _3MHzRP1, FundamentalResult _3MHzRP2, FundamentalResult RP12, FundamentalResult RP21, FundamentalResult Judgement, bool VerENDC)
        {
            bool ret = true;

            string result = "";

            // Eight array replies fill the eight result objects, each needing at least three
            // values and each stored after a leading NaN, as with the power results.
            List<double> aSpecFreq_P = VisaMain.QueryDoubleArray("SPECFLAT1_P? TTL");
            _3MHzR1P.SetResults(double.NaN, aSpecFreq_P[0], aSpecFreq_P[1], aSpecFreq_P[2]);


            List<double> aSpecFreq_M = VisaMain.QueryDoubleArray("SPECFLAT1_M? TTL");
            _3MHzR1M.SetResults(double.NaN, aSpecFreq_M[0], aSpecFreq_M[1], aSpecFreq_M[2]);


            List<double> aSpece2Freq_P = VisaMain.QueryDoubleArray("SPECFLAT2_P? TTL");
            _3MHzR2P.SetResults(double.NaN, aSpece2Freq_P[0], aSpece2Freq_P[1], aSpece2Freq_P[2]);


            List<double> aSpece2Freq_M = VisaMain.QueryDoubleArray("SPECFLAT2_M? TTL");
            _3MHzR2M.SetResults(double.NaN, aSpece2Freq_M[0], aSpece2Freq_M[1], aSpece2Freq_M[2]);


            List<double> aSPEC_RP1 = VisaMain.QueryDoubleArray("SPECFLAT_RP1? TTL");
            _3MHzRP1.SetResults(double.NaN, aSPEC_RP1[0], aSPEC_RP1[1], aSPEC_RP1[2]);

            List<double> aSPEC_RP2 = VisaMain.QueryDoubleArray("SPECFLAT_RP2? TTL");
            _3MHzRP2.SetResults(double.NaN, aSPEC_RP2[0], aSPEC_RP2[1], aSPEC_RP2[2]);

            List<double> aSPEC_RP12 = VisaMain.QueryDoubleArray("SPECFLAT_RP12? TTL");
            RP12.SetResults(double.NaN, aSPEC_RP12[0], aSPEC_RP12[1], aSPEC_RP12[2]);

            List<double> aSPEC_RP21 = VisaMain.QueryDoubleArray("SPECFLAT_RP21? TTL");
            RP21.SetResults(double.NaN, aSPEC_RP21[0], aSPEC_RP21[1], aSPEC_RP21[2]);

            // The judgement is queried only with ENDC. Without it, Judgement is left as it was and
            // the method returns true.
            if (VerENDC)
            {
                ret = VisaMain.Query("SPECFLATPPPASS?", out result);
                if (ret)
                {
                    if (result == "-")
                    {
                        Judgement.ResetAll();
                    }
                    else
                    {
                        bool bval = (result == "PASS" ? true : false);
                        Judgement.SetResults(passed: bval);

                    }
                }
            }

            return ret;
        }

        #endregion



        /// <summary>
        /// SA画面で指定されたパラメータを設定する。
        /// </summary>
        /// <param name="p">SA画面パネル</param>
        /// <returns>設定結果</returns>
        public static bool ApplySettings(PanelNR p)
        {
            // The method returns as soon as a write fails. When it reaches the end, every
            // attempted write has succeeded.
            bool result = true;

            string port = "";
            // If the model string matches none of the three branches below, no PORT write happens,
            // port and outp stay empty, and port is later reused for other settings.
            string outp = "";

            // The port syntax depends on the model. MU887000A and MU887001A take one input and one
            // output; MU887002A takes one input and a list of outputs. Other models send no port
            // command.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                //CPC200_APL周波数変換Ｏｆｆ対応
                //VISAコマンドの書き方が変わったので'301で使われていたコードを一つにまとめて拡張性を考慮したコードに変更
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":
                        port = "PORT1";
                        break;

                    case "Port 2":
                        port = "PORT2";
                        break;

                    case "Port 3":
                        port = "PORT3";
                        break;

                    case "Port 4":
                        port = "PORT4";
                        break;

                    // An unknown input selection defaults to PORT1 and an unknown output selection
                    // to PORT2.
                    default:
                        port = "PORT1";
                        break;
                }

                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":
                        outp = "PORT1";
                        break;

                    case "Port 2":
                        outp = "PORT2";
                        break;

                    case "Port 3":
                        outp = "PORT3";
                        break;

                    case "Port 4":
                        outp = "PORT4";
                        break;

                    default:
                        outp = "PORT2";
                        break;
                }

                // For example, an input selection of "Port 3" with an unrecognised output sends
                // "PORT PORT3,PORT2", and both port State flags take this single write's result.
                result = VisaMain.Write("PORT " + port + "," + outp);
                p.SegPort00.InputPortState = result;
                p.SegPort00.OutputPortState = result;
                if (!result)
                {
                    // A failed PORT write returns before BAND, so no other setting is sent and
                    // their State flags keep their old values.
                    return result;
                }

            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                //CPC200_APL周波数変換Ｏｆｆ対応

                string port2 = ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort);

                // This branch reads SegPort rather than SegPort00 and accepts twelve input ports,
                // plus "Off", which is sent as OFF.
                switch (port2)
                {
                    case "Port 1":
                        port = "PORT1";
                        break;

                    case "Port 2":
                        port = "PORT2";
                        break;

                    case "Port 3":
                        port = "PORT3";
                        break;

                    case "Port 4":
                        port = "PORT4";
                        break;

                    case "Port 5":
                        port = "PORT5";
                        break;

                    case "Port 6":
                        port = "PORT6";
                        break;

                    case "Port 7":
                        port = "PORT7";
                        break;

                    case "Port 8":
                        port = "PORT8";
                        break;

                    case "Port 9":
                        port = "PORT9";
                        break;

                    case "Port 10":
                        port = "PORT10";
                        break;

                    case "Port 11":
                        port = "PORT11";
                        break;

                    case "Port 12":
                        port = "PORT12";
                        break;

                    case "Off":
                        port = "OFF";
                        break;

                    default:
                        port = "PORT1";
                        break;
                }



                // The flag is consumed and the counter raised, so later applies without a new load
                // take the form's stored list instead of reading the instrument again.
                if (p.SegPort.IsLoadClicked_apply)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;


                    string comcom = "";
                    // Each ticked output adds ",PORTn" in ascending port order. For example,
                    // ticking 1, 3 and 12 builds ",PORT1,PORT3,PORT12".
                    if (p.SegPort.port1) comcom += ",PORT1";
                    if (p.SegPort.port2) comcom += ",PORT2";
                    if (p.SegPort.port3) comcom += ",PORT3";
                    if (p.SegPort.port4) comcom += ",PORT4";
                    if (p.SegPort.port5) comcom += ",PORT5";
                    if (p.SegPort.port6) comcom += ",PORT6";
                    if (p.SegPort.port7) comcom += ",PORT7";
                    if (p.SegPort.port8) comcom += ",PORT8";
                    if (p.SegPort.port9) comcom += ",PORT9";
                    if (p.SegPort.port10) comcom += ",PORT10";
                    if (p.SegPort.port11) comcom += ",PORT11";
                    if (p.SegPort.port12) comcom += ",PORT12";

                    // With no output ticked, the outputs are switched OFF and an empty list is
                    // stored in the form.
                    if (comcom == "")
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref comcom);
                        result = VisaMain.Write("PORT " + port + ",OFF");
                    }

                    else
                    {
                        // The form gets the list with its leading comma; the comma is then
                        // stripped for the command, for example ",PORT2,PORT5" becomes
                        // "PORT2,PORT5".
                        p.SegPort.OutputPortForm.Set_OutputPort(ref comcom);
                        comcom = comcom.Substring(1);

                        // For example, input "Port 4" with outputs 2 and 5 ticked sends "PORT
                        // PORT4,PORT2,PORT5".
                        result = VisaMain.Write("PORT " + port + "," + comcom);

                    }


                }
                else
                {
                    // On the first apply with no load, the instrument's current output is read
                    // back and reapplied with the new input. A numeric output of 13 is written as
                    // OFF.
                    if (p.SegPort.updateCounter == 0)
                    {
                        // This overload returns the output both as a number and as text. A
                        // non-empty output_str is sent as it is and takes priority over the
                        // number.
                        VisaMain.GetPort(out int input, out int output, out string output_str);

                        if (output_str == "")
                        {
                            if (output == 13)
                            {
                                result = VisaMain.Write("PORT " + port + ",OFF");
                            }
                            else 
                            {
                                // For example, a numeric output of 7 with input "Port 1" sends
                                // "PORT PORT1,PORT7".
                                result = VisaMain.Write("PORT " + port + ",PORT" + output);
                            }
                            
                        }
                        else
                        {
                            result = VisaMain.Write("PORT " + port + "," + output_str);
                        }
                    }
                    else
                    {
                        // This reads back the list saved at the last load. Its leading comma is
                        // dropped for the command, so ",PORT3" becomes "PORT3".
                        p.SegPort.OutputPortForm.Get_OutputPort(out string comcom);
                        // An empty stored list means no output port was ticked, so OFF is sent.
                        comcom = String.IsNullOrEmpty(comcom) ? "OFF" : comcom.Substring(1);

                        result = VisaMain.Write("PORT " + port + "," + comcom);

                    }



                }
                // Both port State flags take the result of whichever PORT write ran in this
                // branch.
                p.SegPort.InputPortState = result;
                p.SegPort.OutputPortState = result;

                if (!result)
                {
                    return result;
                }
            }
            // The order below is the order of writes. The first failed write returns at once,
            // leaving later settings unsent and their State flags unchanged.
            result = VisaMain.Write("BAND " + p.SegBand.OperationBand);
            // BAND is the first setting written for every model, including those that sent no PORT
            // command.
            p.SegBand.OperationBandState = result;
            if (!result)
            {
                return result;
            }

            // UlChannel is converted with ToString. The frequency lines below also scale their
            // values before converting them.
            result = VisaMain.Write("ULCHAN " + p.SegUplinkFreqLevel.UlChannel.ToString());
            p.SegUplinkFreqLevel.UlChannelState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("DLCHAN " + p.SegDownlinkFreqLevel.DlChannel.ToString());
            p.SegDownlinkFreqLevel.DlChannelState = result;
            if (!result)
            {
                return result;
            }
            // LVL carries the downlink output switch and MOD the modulation switch, both sent as
            // the panel's own text.
            result = VisaMain.Write("LVL " + p.SegDownlinkFreqLevel.DlOutput);
            p.SegDownlinkFreqLevel.DlOutputState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("MOD " + p.SegDownlinkFreqLevel.DlModulation);
            p.SegDownlinkFreqLevel.DlModulationState = result;
            if (!result)
            {
                return result;
            }


            // The UI value is in MHz and the command takes Hz, for example 3500.01 becomes
            // 3500010000. ToString uses the current culture.
            result = VisaMain.Write("ULFREQ " + (p.SegUplinkFreqLevel.UlFrequency * 1000000).ToString());
            p.SegUplinkFreqLevel.UlFrequencyState = result;
            if (!result)
            {
                return result;
            }

            // This uses the same MHz-to-Hz scaling as the uplink frequency; for example, 1800.5
            // becomes 1800500000.
            result = VisaMain.Write("DLFREQ " + (p.SegDownlinkFreqLevel.DlFrequency * 1000000).ToString());
            p.SegDownlinkFreqLevel.DlFrequencyState = result;
            if (!result)
            {
                return result;
            }

            // ILVL carries the uplink level and OLVL the downlink level, and neither is scaled.
            result = VisaMain.Write("ILVL " + p.SegUplinkFreqLevel.UlLevel.ToString());
            p.SegUplinkFreqLevel.UlLevelState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("OLVL " + p.SegDownlinkFreqLevel.DlLevel.ToString());
            p.SegDownlinkFreqLevel.DlLevelState = result;

            if (!result)
            {
                return result;
            }


            // Frame structure and frequency range are sent as the selected display names without
            // mapping, so those names must already match the command's spelling.
            result = VisaMain.Write("FRAMETYPE " + ExSpecificAnalysisControl.SelectedName(p.SegCell.FrameStructure));
            p.SegCell.FrameStructureState = result;

            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("FREQRANGE " + ExSpecificAnalysisControl.SelectedName(p.SegCell.FrequencyRange));
            p.SegCell.FrequencyRangeState = result;
            if (!result)
            {
                return result;
            }

            // The variable port is reused as scratch for the bandwidth, spacing, period and
            // trigger strings. An unknown bandwidth defaults to 100MHZ.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegCell.UlChannelBandwidth))
            {
                case "5MHz":
                    port = "5MHZ";
                    break;

                case "10MHz":
                    port = "10MHZ";
                    break;

                case "15MHz":
                    port = "15MHZ";
                    break;

                case "20MHz":
                    port = "20MHZ";
                    break;

                case "25MHz":
                    port = "25MHZ";
                    break;

                case "30MHz":
                    port = "30MHZ";
                    break;

                case "40MHz":
                    port = "40MHZ";
                    break;

                case "50MHz":
                    port = "50MHZ";
                    break;

                case "60MHz":
                    port = "60MHZ";
                    break;

                case "70MHz":
                    port = "70MHZ";
                    break;

                case "80MHz":
                    port = "80MHZ";
                    break;

                case "90MHz":
                    port = "90MHZ";
                    break;

                case "100MHz":
                    port = "100MHZ";
                    break;
                default:
                    port = "100MHZ";
                    break;
            }

            // For example, "40MHz" is sent as "ULBANDWIDTH 40MHZ"; the mapping changes only the
            // case of the unit, and SetUlChannelBandwidth repeats the same table.
            result = VisaMain.Write("ULBANDWIDTH " + port);
            p.SegCell.UlChannelBandwidthState = result;
            
            if (!result)
            {
                return result;
            }

            switch (ExSpecificAnalysisControl.SelectedName(p.SegCell.UlSubcarrierSpacing))
            {
                case "15kHz":
                    port = "15KHZ";
                    break;

                case "30kHz":
                    port = "30KHZ";
                    break;

                case "60kHz":
                    port = "60KHZ";
                    break;
                default:
                    // An unknown spacing defaults to 30KHZ, the same default used by the read-back
                    // and the length tables.
                    port = "30KHZ";
                    break;

            }

            // The spacing written here also keys the graph length tables, where an unknown spacing
            // likewise falls back to 30KHZ.
            result = VisaMain.Write("ULSCS " + port);
            p.SegCell.UlSubcarrierSpacingState = result;
            if (!result)
            {
                return result;
            }



            // CellId and ULDuration go through ToInt before sending, while the RB values further
            // down are concatenated as they are.
            result = VisaMain.Write("CELLID " + p.SegCell.CellId.ToInt());
            p.SegCell.CellIdState = result;

            if (!result)
            {
                return result;
            }


            switch (ExSpecificAnalysisControl.SelectedName(p.SegCell.DLULPeriodicity))
            {
                case "1MS":
                    port = "1MS";
                    break;

                case "2MS":
                    port = "2MS";
                    break;

                case "2.5MS":
                    // The instrument spells 2.5 ms as "2_500MS"; GetDlUlPeriod maps it back.
                    port = "2_500MS";
                    break;

                case "5MS":
                    port = "5MS";
                    break;

                case "10MS":
                    port = "10MS";
                    break;
                default:
                    port = "10MS";
                    break;
            }

            // An unrecognised period is sent as 10MS, which is also GetDlUlPeriod's fallback when
            // reading back.
            result = VisaMain.Write("DLULPERIOD " + port);
            p.SegCell.DLULPeriodicityState = result;
            if (!result)
            {
                return result;
            }



            result = VisaMain.Write("ULDURATION " + p.SegCell.ULDuration.ToInt());
            p.SegCell.ULDurationState = result;


            if (!result)
            {
                return result;
            }

            // RMC configuration, waveform and modulation are sent as their selected names without
            // mapping.
            result = VisaMain.Write("CHCONFIG " + ExSpecificAnalysisControl.SelectedName(p.SegSignal.RmcConfig));
            p.SegSignal.RmcConfigState = result;

            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("ULWAVEFORM " + ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.RMCWaveform));
            p.SegUlRmc.RMCWaveformState = result;

            if (!result)
            {
                return result;
            }

            // NoOfRB and StartingRB are concatenated directly, so the text sent is whatever their
            // implicit string conversion gives.
            result = VisaMain.Write("ULRMC_RB " + p.SegUlRmc.NoOfRB);
            p.SegUlRmc.NoOfRBState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("ULRB_START " + p.SegUlRmc.StartingRB);
            p.SegUlRmc.StartingRBState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("ULRMC_MOD " + ExSpecificAnalysisControl.SelectedName(p.SegUlRmc.UlRmcModulation));
            p.SegUlRmc.ModulationState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("ULDMRSDURATION " + ExSpecificAnalysisControl.SelectedName(p.SegPhysical.DmrsDuration));
            p.SegPhysical.DmrsDurationState = result;

            if (!result)
            {
                return result;
            }
            // Mapping type is sent only from application version 02.10.45B on.
            if (p.checkAplVer() >= p.VER_02_10_45B)
            {
                result = VisaMain.Write("ULMAPPINGTYPE " + ExSpecificAnalysisControl.SelectedName(p.SegPhysical.MappingType));
                p.SegPhysical.MappingTypeState = result;
                if (!result)
                {
                    return result;
                }
            }

            // The DMRS settings go out in a fixed sequence: duration, then mapping type if the
            // version allows it, then port, additional position, type A position and configuration
            // type.
            result = VisaMain.Write("ULDMRSPORT " + p.SegPhysical.AntennaPort);
            p.SegPhysical.AntennaPortState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("ULDMRSADDPOS " + p.SegPhysical.DrmsAddPos);
            p.SegPhysical.DrmsAddPosState = result;

            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("ULDMRSTYPEAPOS " + p.SegPhysical.DrmsTypeAPos.ToString());
            p.SegPhysical.DrmsTypeAPosState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("ULDMRSTYPE " + ExSpecificAnalysisControl.SelectedName(p.SegPhysical.UlDrmsConfigType));
            p.SegPhysical.UlDrmsConfigTypeState = result;
            if (!result)
            {
                return result;
            }
            // Hopping settings are sent only from version 02.10.10A on.
            if (p.checkAplVer() >= p.VER_02_10_10A)
            {
                result = VisaMain.Write("GROUPHOPPING " + ExSpecificAnalysisControl.SelectedName(p.SegPhysical.GroupHopping));
                p.SegDownlinkFreqLevel.DlModulationState = result;
                if (!result)
                {
                    return result;
                }
                result = VisaMain.Write("SEQUENCEHOPPING " + ExSpecificAnalysisControl.SelectedName(p.SegPhysical.SequenceHopping));
                p.SegDownlinkFreqLevel.DlModulationState = result;
                if (!result)
                {
                    return result;
                }
            }

            if (p.VER_ENDC)
            {
                // A failed RANOP write returns before any ENDC or EUTRA setting is sent.
                result = VisaMain.Write("RANOP " + ExSpecificAnalysisControl.SelectedName(p.SegENDC.RANOpe));
                p.SegENDC.RANOpeState = result;
                if (!result)
                {
                    return result;
                }

                // The ENDC measurement mode is sent only when the RAN operation is ENDC. The EUTRA
                // settings below are sent whenever VER_ENDC is set.
                if (ExSpecificAnalysisControl.SelectedName(p.SegENDC.RANOpe) == "ENDC")
                {
                    result = VisaMain.Write("ENDCMEASMODE " + ExSpecificAnalysisControl.SelectedName(p.SegENDC.ENDCmeasmode));
                    p.SegENDC.ENDCmeasmodeState = result;
                    if (!result)
                    {
                        return result;
                    }
                }
                result = VisaMain.Write("ULCHAN_EUTRA " + p.SegENDC.EutraUpLinkChannel);
                p.SegENDC.EutraUpLinkChannelState = result;
                if (!result)
                {
                    return result;
                }
                // This uses the same MHz-to-Hz scaling as ULFREQ; for example, 1950 becomes
                // 1950000000.
                result = VisaMain.Write("ULFREQ_EUTRA " + (p.SegENDC.EutraFrequency * 1000000).ToString());
                p.SegENDC.EutraFrequencyState = result;
                if (!result)
                {
                    return result;
                }
                result = VisaMain.Write("FRAMETYPE_EUTRA " + ExSpecificAnalysisControl.SelectedName(p.SegENDC.EutraFrameStructure));
                p.SegENDC.EutraFrameStructureState = result;
                if (!result)
                {
                    return result;
                }
                switch (ExSpecificAnalysisControl.SelectedName(p.SegENDC.EutraCbw))
                {
                    case "1.4MHz":
                        port = "1.4MHZ";
                        break;

                    case "3MHz":
                        port = "3MHZ";
                        break;

                    case "5MHz":
                        port = "5MHZ";
                        break;

                    case "10MHz":
                        port = "10MHZ";
                        break;

                    case "15MHz":
                        port = "15MHZ";
                        break;

                    case "20MHz":
                        port = "20MHZ";
                        break;
                    default:
                        port = "20MHZ";
                        break;
                }
                // An unrecognised EUTRA bandwidth is sent as 20MHZ. GetEutraCbw reads an
                // unrecognised reply as 1.4MHz, so the write and read defaults are not the same.
                result = VisaMain.Write("ULBANDWIDTH_EUTRA " + port);
                p.SegENDC.EutraCbwState = result;
                if (!result)
                {
                    return result;
                }

                // The EUTRA RB count, start, cell ID and delta SS are concatenated as the panel
                // values, while group hopping and cyclic shift are sent as their selected names.
                result = VisaMain.Write("ULRMC_RB_EUTRA " + p.SegENDC.EutraNumberOfRB);
                p.SegENDC.EutraNumberOfRBState = result;
                if (!result)
                {
                    return result;
                }
                result = VisaMain.Write("ULRB_START_EUTRA " + p.SegENDC.EutraStartingRB);
                p.SegENDC.EutraStartingRBState = result;
                if (!result)
                {
                    return result;
                }
                result = VisaMain.Write("CELLID_EUTRA " + p.SegENDC.EutraCellId);
                p.SegENDC.EutraCellIdState = result;
                if (!result)
                {
                    return result;
                }
                result = VisaMain.Write("GROUPHOPPING_EUTRA " + ExSpecificAnalysisControl.SelectedName(p.SegENDC.EutraGroupHopping));
                p.SegENDC.EutraGroupHoppingState = result;
                if (!result)
                {
                    return result;
                }
                result = VisaMain.Write("CSHIFT_EUTRA " + ExSpecificAnalysisControl.SelectedName(p.SegENDC.EutraCyclicShift));
                p.SegENDC.EutraCyclicShiftState = result;
                if (!result)
                {
                    return result;
                }
                result = VisaMain.Write("DELTASS_EUTRA " + p.SegENDC.EutraDeltaSS);
                p.SegENDC.EutraDeltaSSState = result;
                if (!result)
                {
                    return result;
                }
            }

            // The PUSCH symbol settings need version 04.01.02B, a RAN operation other than ENDC,
            // and RESTRICT. The RAN check reads the panel even when VER_ENDC is false.
            if (p.checkAplVer() >= p.VER_04_01_02B && ExSpecificAnalysisControl.SelectedName(p.SegENDC.RANOpe) != "ENDC" && p.RESTRICT)
            {
                //CPC200改造対応
                result = VisaMain.Write("PUSCHSTARTSYMBOL " + p.SegPhysical.StartSymbol);
                p.SegPhysical.StartSymbolState = result;
                if (!result)
                {
                    return result;
                }
                result = VisaMain.Write("PUSCHSYMBOLLENGTH " + p.SegPhysical.SymbolLength);
                p.SegPhysical.SymbolLengthState = result;
                if (!result)
                {
                    return result;
                }
            }

            // Trigger sources map display names to upper case, and an unrecognised one is sent as
            // FRAME.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegTrigger.TriggerSource))
            {
                case "Free":
                    port = "FREE";
                    break;

                case "Video":
                    port = "VIDEO";
                    break;

                case "Frame":

                    port = "FRAME";
                    break;
                default:
                    port = "FRAME";
                    break;
            }

            result = VisaMain.Write("TRGSRC " + port);
            p.SegTrigger.TriggerSourceState = result;
            if (!result)
            {
                return result;
            }

            // TriggerLevel and TriggerTimeout are concatenated directly, while delay and gap go
            // through ToFmString.
            result = VisaMain.Write("TRGLVL " + p.SegTrigger.TriggerLevel);
            p.SegTrigger.TriggerLevelState = result;
            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("TRGDLY " + p.SegTrigger.TriggerDelay.ToFmString());
            p.SegTrigger.TriggerDelayState = result;
            
            if (!result)
            {
                return result;
            } 

            result = VisaMain.Write("TRGTOUT " + p.SegTrigger.TriggerTimeout);
            p.SegTrigger.TriggerTimeoutState = result;  
            if (!result)
            {
                return result;
            } 
            
            result = VisaMain.Write("TRGMGAP " + p.SegTrigger.TriggerMGap.ToFmString());
            p.SegTrigger.TriggerMGapState = result;

            if (!result)
            {
                return result;
            }
            // The measurement offset needs version 02.10.15A, and pre-phase correction needs
            // 02.10.17A.
            if (p.checkAplVer() >= p.VER_02_10_15A)
            {
                // MeasOffset is formatted with ToFmString, like the trigger delay and gap.
                result = VisaMain.Write("MEASOFFSET " + p.SegTxMeasurement.MeasOffset.ToFmString());
                p.SegTxMeasurement.MeasOffsetState = result;

                if (!result)
                {
                    return result;
                }
            }
            if (p.checkAplVer() >= p.VER_02_10_17A)
            {
                result = VisaMain.Write("PREPHASECORR " + p.SegTxMeasurement.PrePhaseCorr);
                p.SegTxMeasurement.PrePhaseCorrState = result;

                if (!result)
                {
                    return result;
                }
            }




            // Each measurement command carries the on/off state and the average count together, so
            // both State flags take the same result.
            result = VisaMain.Write("PWR_SET " + p.SegMeasurement.PowerMeas + "," + p.SegMeasurement.PowerMeasAvg);
            p.SegMeasurement.PowerMeasState = result;
            p.SegMeasurement.PowerMeasAvgState = result;

            if (!result)
            {
                return result;
            }

            // Modulation, ACLR, OBW and SEM follow the same pattern of on/off plus average count.
            // GetMeasModInfo and the related readers query the same command names with a "?".
            result = VisaMain.Write("MOD_SET " + p.SegMeasurement.ModAnalysis + "," + p.SegMeasurement.ModAnalysisAvg);
            p.SegMeasurement.ModAnalysisState = result;
            p.SegMeasurement.ModAnalysisAvgState = result;

            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("ACLR_SET " + p.SegMeasurement.AclrMeas + "," + p.SegMeasurement.AclrMeasAvg);
            p.SegMeasurement.AclrMeasState = result;
            p.SegMeasurement.AclrMeasAvgState = result;

            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("OBW_SET " + p.SegMeasurement.ObwMeas + "," + p.SegMeasurement.ObwMeasAvg);
            p.SegMeasurement.ObwMeasState = result;
            p.SegMeasurement.ObwMeasAvgState = result;

            if (!result)
            {
                return result;
            }

            result = VisaMain.Write("SEM_SET " + p.SegMeasurement.SemMeas + "," + p.SegMeasurement.SemMeasAvg);
            p.SegMeasurement.SemMeasState = result;
            p.SegMeasurement.SemMeasAvgState = result;

            if (!result)
            {
                return result;
            }

            // This line is reached only when the SEM write succeeded, so the method returns true
            // here.
            return result;
        }

        /// <summary>
        /// 測定器のポート情報を取得する。
        /// </summary>
        /// <returns>指定ポート文字列</returns>
        public static string GetNRPort(out int input, out int output)
        {
            VisaMain.GetPort(out input, out output);

            // Only the out parameters carry data; the return value is always empty.
            return "";
        }

        /// <summary>
        /// 測定器の運用バンドを設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetOpeBand(PanelNR p)
        {
            bool result = true;

            // This repeats the BAND step of ApplySettings alone and updates the same
            // OperationBandState flag.
            result = VisaMain.Write("BAND " + p.SegBand.OperationBand);
            p.SegBand.OperationBandState = result;

            return result;
        }

        /// <summary>
        /// 測定器の運用バンドを取得する。
        /// </summary>
        /// <returns>運用バンド</returns>
        public static string GetOpeBand()
        {
            string result = "";

            // The reply is returned as raw text with no mapping, unlike the bandwidth, spacing,
            // period and trigger-source getters.
            VisaMain.Query("BAND?", out result);

            return result;
        }

        /// <summary>
        /// 測定器の上りリンクチャネルを設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetUlChannel(PanelNR p)
        {
            bool result = true;

            // String concatenation converts UlChannel implicitly, so this sends the same text as
            // the ApplySettings step.
            result = VisaMain.Write("ULCHAN " + p.SegUplinkFreqLevel.UlChannel);
            p.SegUplinkFreqLevel.UlChannelState = result;

            return result;
        }

        /// <summary>
        /// 測定器の上りリンクチャネルを取得する。
        /// </summary>
        /// <returns>上りリンクチャネル</returns>
        public static string GetUlChannel()
        {
            string result = "";

            VisaMain.Query("ULCHAN?", out result);

            return result;
        }

        /// <summary>
        /// 測定器の上りリンク周波数を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetUlFrequency(PanelNR p)
        {
            bool result = true;

            // This uses the same MHz-to-Hz conversion as ApplySettings; for example, 2535.5
            // becomes 2535500000.
            result = VisaMain.Write("ULFREQ " + (p.SegUplinkFreqLevel.UlFrequency * 1000000).ToString());
            p.SegUplinkFreqLevel.UlFrequencyState = result;

            return result;
        }

        /// <summary>
        /// 測定器の上りリンク周波数を取得する。
        /// </summary>
        /// <returns>上りリンク周波数</returns>
        public static string GetUlFrequency()
        {
            string result = "";

            // The reply is returned unconverted; nothing here divides it back to MHz.
            VisaMain.Query("ULFREQ?", out result);

            return result;
        }



        /// <summary>
        /// 測定器の上りリンクレベルを取得する。
        /// </summary>
        /// <returns>上りリンクレベル</returns>
        public static string GetUlLevel()
        {
            string result = "";

            // No Set method in this class writes ILVL; the uplink level is written only by
            // ApplySettings.
            VisaMain.Query("ILVL?", out result);

            return result;
        }

        /// <summary>
        /// 測定器の下りリンクチャネルを設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetDlChannel(PanelNR p)
        {
            bool result = true;

            result = VisaMain.Write("DLCHAN " + p.SegDownlinkFreqLevel.DlChannel);
            p.SegDownlinkFreqLevel.DlChannelState = result;

            return result;
        }

        /// <summary>
        /// 測定器の下りリンクチャネルを取得する。
        /// </summary>
        /// <returns>下りリンクチャネル</returns>
        public static string GetDlChannel()
        {
            string result = "";

            VisaMain.Query("DLCHAN?", out result);

            return result;
        }

        /// <summary>
        /// 測定器の下りリンク周波数を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetDlFrequency(PanelNR p)
        {
            bool result = true;

            result = VisaMain.Write("DLFREQ " + (p.SegDownlinkFreqLevel.DlFrequency * 1000000).ToString());
            p.SegDownlinkFreqLevel.DlFrequencyState = result;

            return result;
        }

        /// <summary>
        /// 測定器の下りリンク周波数を取得する。
        /// </summary>
        /// <returns>下りリンク周波数</returns>
        public static string GetDlFrequency()
        {
            string result = "";

            VisaMain.Query("DLFREQ?", out result);

            return result;
        }

        /// <summary>
        /// 測定器の下りリンクレベルを設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetDlLevel(PanelNR p)
        {
            bool result = true;

            result = VisaMain.Write("OLVL " + p.SegDownlinkFreqLevel.DlLevel);
            p.SegDownlinkFreqLevel.DlLevelState = result;

            return result;
        }

        /// <summary>
        /// 測定器の下りリンクレベルを取得する。
        /// </summary>
        /// <returns>下りリンクレベル</returns>
        public static string GetDlLevel()
        {
            string result = "";

            VisaMain.Query("OLVL?", out result);

            return result;
        }


        /// <summary>
        /// 測定器の下りEPREを取得する。
        /// </summary>
        /// <returns>下りEPRE</returns>
        public static string GetDlLevelEPRE()
        {
            string result = "";

            // No method in this class writes OLVL_EPRE; it is only queried.
            VisaMain.Query("OLVL_EPRE?", out result);

            return result;
        }

        /// <summary>
        /// 測定器の出力をON/OFFする。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetDlOutput(PanelNR p)
        {
            bool result = true;

            // This sends the panel's DlOutput text. GetDlOutput maps the reply back only to On or
            // Off.
            result = VisaMain.Write("LVL " + p.SegDownlinkFreqLevel.DlOutput);
            p.SegDownlinkFreqLevel.DlOutputState = result;

            return result;
        }

        /// <summary>
        /// 測定器の出力がON/OFFを取得する。
        /// </summary>
        /// <returns>下りリンクCW出力のON/OFF</returns>
        public static OnOffSelector GetDlOutput()
        {
            string result = "";

            VisaMain.Query("LVL?", out result);

            // Any reply other than "ON", including a failed query, is read as Off.
            if (result == "ON")
            {
                return OnOffSelector.On;
            }
            else
            {
                return OnOffSelector.Off;
            }
        }

        /// <summary>
        /// 測定器の変調信号をON/OFFする。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetDlModulation(PanelNR p)
        {
            bool result = true;

            result = VisaMain.Write("MOD " + p.SegDownlinkFreqLevel.DlModulation);
            p.SegDownlinkFreqLevel.DlModulationState = result;

            return result;
        }

        /// <summary>
        /// 測定器の変調信号のON/OFFを取得する。
        /// </summary>
        /// <returns>変調信号のON/OFF</returns>
        public static OnOffSelector GetDlModulation()
        {
            string result = "";

            // This uses the same mapping as GetDlOutput: only the exact reply "ON" gives On.
            VisaMain.Query("MOD?", out result);

            if (result == "ON")
            {
                return OnOffSelector.On;
            }
            else
            {
                return OnOffSelector.Off;
            }
        }

        /// <summary>
        /// フレーム構造を取得する。
        /// </summary>
        /// <returns>フレーム構造</returns>
        public static string GetFrameType()
        {
            string result = "";

            // FRAMETYPE? and FREQRANGE? replies are returned raw, matching how ApplySettings sends
            // the selected names unmapped.
            VisaMain.Query("FRAMETYPE?", out result);

            return result;
        }

        /// <summary>
        /// 周波数帯を取得する。
        /// </summary>
        /// <returns>周波数帯</returns>
        public static string GetFreqRange()
        {
            string result = "";

            VisaMain.Query("FREQRANGE?", out result);

            return result;
        }

        /// <summary>
        /// サブキャリア間隔を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetUlSubcarrierSpacing(PanelNR p)
        {
            bool result = true;

            string comsuba = "";

            // This uses the same mapping and the same 30KHZ default as the spacing step in
            // ApplySettings, and it updates only the spacing State flag.
            switch (ExSpecificAnalysisControl.SelectedName(p.SegCell.UlSubcarrierSpacing))
            {
                case "15kHz":
                    comsuba = "15KHZ";
                    break;

                case "30kHz":
                    comsuba = "30KHZ";
                    break;

                case "60kHz":
                    comsuba = "60KHZ";
                    break;
                default:
                    comsuba = "30KHZ";
                    break;

            }

            result = VisaMain.Write("ULSCS " + comsuba);
            p.SegCell.UlSubcarrierSpacingState = result;

            return result;
        }

        /// <summary>
        /// サブキャリア間隔を取得する。
        /// </summary>
        /// <returns>サブキャリア間隔</returns>
        public static string GetUlSubcarrierSpacing()
        {
            string com;
            string nComSpace = "";

            // For example, the reply "60KHZ" becomes "60kHz", the spelling the UI selection uses.
            VisaMain.Query("ULSCS?", out com);

            // Maps the instrument's upper-case spelling back to the UI's, with 30kHz as the
            // fallback.
            switch (com)
            {
                case "15KHZ":
                    nComSpace = "15kHz";
                    break;

                case "30KHZ":
                    nComSpace = "30kHz";
                    break;

                case "60KHZ":
                    nComSpace = "60kHz";
                    break;
                default:
                    nComSpace = "30kHz";
                    break;

            }

            return nComSpace;
        }

        /// <summary>
        /// チャネル帯域幅を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetUlChannelBandwidth(PanelNR p)
        {
            bool result = true;

            string comserch = "";

            switch (ExSpecificAnalysisControl.SelectedName(p.SegCell.UlChannelBandwidth))
            {
                case "5MHz":
                    comserch = "5MHZ";
                    break;

                case "10MHz":
                    comserch = "10MHZ";
                    break;

                case "15MHz":
                    comserch = "15MHZ";
                    break;

                case "20MHz":
                    comserch = "20MHZ";
                    break;

                case "25MHz":
                    comserch = "25MHZ";
                    break;

                case "30MHz":
                    comserch = "30MHZ";
                    break;

                case "40MHz":
                    comserch = "40MHZ";
                    break;

                case "50MHz":
                    comserch = "50MHZ";
                    break;

                case "60MHz":
                    comserch = "60MHZ";
                    break;

                case "70MHz":
                    comserch = "70MHZ";
                    break;

                case "80MHz":
                    comserch = "80MHZ";
                    break;

                case "90MHz":
                    comserch = "90MHZ";
                    break;

                case "100MHz":
                    comserch = "100MHZ";
                    break;
                default:
                    comserch = "100MHZ";
                    break;
            }

            result = VisaMain.Write("ULBANDWIDTH " + comserch);
            p.SegCell.UlChannelBandwidthState = result;
            
            return result;
        }

        /// <summary>
        /// チャネル帯域幅を取得する。
        /// </summary>
        /// <returns>チャネル帯域幅</returns>
        public static string GetUlChannelBandwidth()
        {
            string com;
            string nCom = "";

            // For example, the reply "25MHZ" becomes "25MHz"; only the case of the unit changes.
            VisaMain.Query("ULBANDWIDTH?", out com);

            // An unknown reply reads as 100MHz, matching the set-side default.
            switch (com)
            {
                case "5MHZ":
                    nCom = "5MHz";
                    break;

                case "10MHZ":
                    nCom = "10MHz";
                    break;

                case "15MHZ":
                    nCom = "15MHz";
                    break;

                case "20MHZ":
                    nCom = "20MHz";
                    break;

                case "25MHZ":
                    nCom = "25MHz";
                    break;

                case "30MHZ":
                    nCom = "30MHz";
                    break;

                case "40MHZ":
                    nCom = "40MHz";
                    break;

                case "50MHZ":
                    nCom = "50MHz";
                    break;

                case "60MHZ":
                    nCom = "60MHz";
                    break;

                case "70MHZ":
                    nCom = "70MHz";
                    break;

                case "80MHZ":
                    nCom = "80MHz";
                    break;

                case "90MHZ":
                    nCom = "90MHz";
                    break;

                case "100MHZ":
                    nCom = "100MHz";
                    break;
                default:
                    nCom = "100MHz";
                    break;
            }

            return nCom;
        }

        /// <summary>
        /// セルIDを取得する。
        /// </summary>
        /// <returns>セルID</returns>
        public static string GetCellId()
        {
            string result = "";

            VisaMain.Query("CELLID?", out result);

            return result;
        }

        /// <summary>
        /// DL-ULフレーム構成周期を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetDlUlPeriod(PanelNR p)
        {
            bool result = true;

            string comperiod = "";

            switch (ExSpecificAnalysisControl.SelectedName(p.SegCell.DLULPeriodicity))
            {
                case "1MS":
                    comperiod = "1MS";
                    break;

                case "2MS":
                    comperiod = "2MS";
                    break;

                case "2.5MS":
                    comperiod = "2_500MS";
                    break;

                case "5MS":
                    comperiod = "5MS";
                    break;

                case "10MS":
                    comperiod = "10MS";
                    break;
                default:
                    comperiod = "10MS";
                    break;
            }


            result = VisaMain.Write("DLULPERIOD " + comperiod);
            p.SegCell.DLULPeriodicityState = result;

            return result;
        }

        /// <summary>
        /// DL-ULフレーム構成周期を取得する。
        /// </summary>
        /// <returns>DL-ULフレーム構成周期</returns>
        public static string GetDlUlPeriod()
        {
            string com;

            string nCom;

            // The reply "2_500MS" is the only value whose spelling changes, becoming "2.5MS"; the
            // other periods pass through unchanged.
            VisaMain.Query("DLULPERIOD?", out com);

            switch (com)
            {
                case "1MS":
                    nCom = "1MS";
                    break;

                case "2MS":
                    nCom = "2MS";
                    break;

                case "2_500MS":
                    nCom = "2.5MS";
                    break;

                case "5MS":
                    nCom = "5MS";
                    break;

                case "10MS":
                    nCom = "10MS";
                    break;
                default:
                    nCom = "10MS";
                    break;
            }

            return nCom;
        }

        /// <summary>
        /// 測定を実行するスロット番号を取得する。
        /// </summary>
        /// <returns>測定を実行するスロット番号</returns>
        public static string GetULDuration()
        {
            string result = "";

            VisaMain.Query("ULDURATION?", out result);

            return result;
        }

        /// <summary>
        /// RMCの設定を取得する。
        /// </summary>
        /// <returns>RMCの設定</returns>
        public static string GetRmcConfig()
        {
            string result = "";

            VisaMain.Query("CHCONFIG?", out result);

            return result;
        }

        /// <summary>
        /// 波形を取得する。
        /// </summary>
        /// <returns>波形</returns>
        public static string GetWaveform()
        {
            string result = "";

            VisaMain.Query("ULWAVEFORM?", out result);

            return result;
        }

        /// <summary>
        /// RB数を取得する。
        /// </summary>
        /// <returns>RB数</returns>
        public static string GetNoOfRB()
        {
            string result = "";

            VisaMain.Query("ULRMC_RB?", out result);

            return result;
        }

        /// <summary>
        /// RB数を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetNoOfRB(PanelNR p)
        {
            bool result = true;

            result = VisaMain.Write("ULRMC_RB " + p.SegUlRmc.NoOfRB);
            p.SegUlRmc.NoOfRBState = result;

            return result;
        }

        /// <summary>
        /// 開始RB数を取得する。
        /// </summary>
        /// <returns>開始RB数</returns>
        public static string GetStartingRB()
        {
            string result = "";

            VisaMain.Query("ULRB_START?", out result);

            return result;
        }

        /// <summary>
        /// 開始RB数を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetStartingRB(PanelNR p)
        {
            bool result = true;

            result = VisaMain.Write("ULRB_START " + p.SegUlRmc.StartingRB);
            p.SegUlRmc.StartingRBState = result;

            return result;
        }

        /// <summary>
        /// 変調方式を取得する。
        /// </summary>
        /// <returns>変調方式</returns>
        public static string GetModulation()
        {
            string result = "";

            VisaMain.Query("ULRMC_MOD?", out result);

            return result;
        }

        /// <summary>
        /// DMRS長を取得する。
        /// </summary>
        /// <returns>DMRS長</returns>
        public static string GetDmrsDuration()
        {
            string result = "";

            VisaMain.Query("ULDMRSDURATION?", out result);

            return result;
        }


        /// <summary>
        /// PXSCHマッピングタイプを取得する。
        /// </summary>
        /// <returns>PXSCHマッピングタイプ</returns>
        public static string GetMappingType()
        {
            string result = "";

            VisaMain.Query("ULMAPPINGTYPE?", out result);

            return result;
        }

        /// <summary>
        /// アンテナポートを取得する。
        /// </summary>
        /// <returns>アンテナポート</returns>
        public static string GetAntennaPort()
        {
            string result = "";

            VisaMain.Query("ULDMRSPORT?", out result);

            return result;
        }

        /// <summary>
        /// DMRS追加位置を取得する。
        /// </summary>
        /// <returns>DMRS追加位置</returns>
        public static string GetDrmsAddPos()
        {
            string result = "";

            VisaMain.Query("ULDMRSADDPOS?", out result);

            return result;
        }

        /// <summary>
        /// Type Aの場合のDMRS先頭位置を取得する。
        /// </summary>
        /// <returns>Type Aの場合のDMRS先頭位置</returns>
        public static string GetDrmsTypeAPos()
        {
            string result = "";

            VisaMain.Query("ULDMRSTYPEAPOS?", out result);

            return result;
        }

        /// <summary>
        /// DMRS設定方式を取得する。
        /// </summary>
        /// <returns>DMRS設定方式</returns>
        public static string GetUlDrmsConfigType()
        {
            string result = "";

            VisaMain.Query("ULDMRSTYPE?", out result);

            return result;
        }

        /// <summary>
        /// グループホッピングを取得する。
        /// </summary>
        /// <returns>グループホッピング</returns>
        public static string GetGroupHopping()
        {
            string result = "";

            VisaMain.Query("GROUPHOPPING?", out result);

            return result;
        }

        /// <summary>
        /// シーケンスホッピングを取得する。
        /// </summary>
        /// <returns>シーケンスホッピング</returns>
        public static string GetSequenceHopping()
        {
            string result = "";

            VisaMain.Query("SEQUENCEHOPPING?", out result);

            return result;
        }

        /// <summary>
        /// 開始シンボル番号を取得する。
        /// </summary>
        /// <returns>開始シンボル番号</returns>
        public static string GetStartSymbol()
        {
            string result = "";

            VisaMain.Query("PUSCHSTARTSYMBOL?", out result);

            return result;
        }

        /// <summary>
        /// 開始シンボル番号を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetStartSymbol(PanelNR p)
        {
            bool result = true;
            // Sent only when RESTRICT is set; otherwise it returns true without writing.
            if (p.RESTRICT)
            {
                result = VisaMain.Write("PUSCHSTARTSYMBOL " + p.SegPhysical.StartSymbol);
                p.SegPhysical.StartSymbolState = result;

            }
            return result;
        }

        /// <summary>
        /// シンボル数を取得する。
        /// </summary>
        /// <returns>シンボル数</returns>
        public static string GetSymbolLength()
        {
            string result = "";

            VisaMain.Query("PUSCHSYMBOLLENGTH?", out result);

            return result;
        }

        /// <summary>
        /// シンボル数を設定する。
        /// </summary>
        /// <param name="p">設定</param>
        /// <returns>true:成功 false:失敗</returns>
        public static bool SetSymbolLength(PanelNR p)
        {
            bool result = true;

            // This has the same RESTRICT gate as SetStartSymbol. ApplySettings also needs the
            // version check and a RAN operation other than ENDC before it sends these.
            if (p.RESTRICT)
            { 
                result = VisaMain.Write("PUSCHSYMBOLLENGTH " + p.SegPhysical.SymbolLength);
                p.SegPhysical.SymbolLengthState = result;
            }
            return result;
        }

        /// <summary>
        /// RAN動作モードを取得する。
        /// </summary>
        /// <returns>RAN動作モード</returns>
        public static string GetRANOpe()
        {
            string result = "";

            VisaMain.Query("RANOP?", out result);

            return result;
        }

        /// <summary>
        /// ENDC測定モードを取得する。
        /// </summary>
        /// <returns>ENDC測定モード</returns>
        public static string GetENDCmeasmode()
        {
            string result = "";

            VisaMain.Query("ENDCMEASMODE?", out result);

            return result;
        }

        /// <summary>
        /// ULチャネル番号を取得する。
        /// </summary>
        /// <returns>ULチャネル番号</returns>
        public static string GetEutraUpLinkChannel()
        {
            string result = "";

            VisaMain.Query("ULCHAN_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// LTE側周波数を取得する。
        /// </summary>
        /// <returns>LTE側周波数</returns>
        public static string GetEutraFrequency()
        {
            string result = "";

            VisaMain.Query("ULFREQ_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// LTE側フレーム構成を取得する。
        /// </summary>
        /// <returns>LTE側フレーム構成</returns>
        public static string GetEutraFrameStructure()
        {
            string result = "";

            VisaMain.Query("FRAMETYPE_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// LTE側CBWを取得する。
        /// </summary>
        /// <returns>LTE側CBW</returns>
        public static string GetEutraCbw()
        {
            string result = "";
            string comcbw;
            // For example, the reply "15MHZ" becomes "15MHz"; only the case of the unit changes.
            VisaMain.Query("ULBANDWIDTH_EUTRA?", out result);

            // An unknown reply reads as 1.4MHz.
            switch (result)
            {
                case "1.4MHZ":
                    comcbw = "1.4MHz";
                    break;

                case "3MHZ":
                    comcbw = "3MHz";
                    break;

                case "5MHZ":
                    comcbw = "5MHz";
                    break;

                case "10MHZ":
                    comcbw = "10MHz";
                    break;

                case "15MHZ":
                    comcbw = "15MHz";
                    break;

                case "20MHZ":
                    comcbw = "20MHz";
                    break;
                default:
                    comcbw = "1.4MHz";
                    break;
            }


            return comcbw;
        }

        /// <summary>
        /// LTE側割り当てRB数を取得する。
        /// </summary>
        /// <returns>LTE側割り当てRB数</returns>
        public static string GetEutraNumberOfRB()
        {
            string result = "";

            VisaMain.Query("ULRMC_RB_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// LTE側開始RB数を取得する。
        /// </summary>
        /// <returns>LTE側開始RB数</returns>
        public static string GetEutraStartingRB()
        {
            string result = "";

            VisaMain.Query("ULRB_START_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// LTE側セルIDを取得する。
        /// </summary>
        /// <returns>LTE側セルID</returns>
        public static string GetEutraCellId()
        {
            string result = "";

            VisaMain.Query("CELLID_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// LTE側グループホッピングを取得する。
        /// </summary>
        /// <returns>LTE側グループホッピング</returns>
        public static string GetEutraGroupHopping()
        {
            string result = "";

            VisaMain.Query("GROUPHOPPING_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// LTE側サイクリックシフトを取得する。
        /// </summary>
        /// <returns>LTE側サイクリックシフト</returns>
        public static string GetEutraCyclicShift()
        {
            string result = "";

            VisaMain.Query("CSHIFT_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// LTE側ΔSSを取得する。
        /// </summary>
        /// <returns>LTE側ΔSS</returns>
        public static string GetEutraDeltaSS()
        {
            string result = "";

            VisaMain.Query("DELTASS_EUTRA?", out result);

            return result;
        }

        /// <summary>
        /// 測定対象サブフレームインデックスを取得する。
        /// </summary>
        /// <returns>測定対象サブフレームインデックス</returns>
        public static string GetUlSubframe()
        {
            string result = "";

            VisaMain.Query("FMEAS_ULSF?", out result);

            return result;
        }

        /// <summary>
        /// トリガソースを取得する。
        /// </summary>
        /// <returns>トリガソース</returns>
        public static string GetTriggerSource()
        {
            string result = "";
            string comsource;
            // Maps the upper-case reply back to the UI's names, the reverse of the trigger-source
            // step in ApplySettings.
            VisaMain.Query("TRGSRC?", out result);

            switch (result)
            {
                case "VIDEO":
                    comsource = "Video";
                    break;

                case "FRAME":
                    comsource = "Frame";
                    break;

                case "FREE":
                    comsource = "Free";
                    break;
                // An unknown reply reads as Frame, matching the set-side default.
                default:
                    comsource = "Frame";
                    break;
            }

            return comsource;
        }

        /// <summary>
        /// トリガレベルを取得する。
        /// </summary>
        /// <returns>トリガレベル</returns>
        public static string GetTriggerLevel()
        {
            string result = "";

            VisaMain.Query("TRGLVL?", out result);

            return result;
        }

        /// <summary>
        /// トリガ遅延を取得する。
        /// </summary>
        /// <returns>トリガ遅延</returns>
        public static string GetTriggerDelay()
        {
            string result = "";

            VisaMain.Query("TRGDLY?", out result);

            return result;
        }

        /// <summary>
        /// トリガタイムアウト値を取得する。
        /// </summary>
        /// <returns>トリガタイムアウト値</returns>
        public static string GetTriggerTimeout()
        {
            string result = "";

            VisaMain.Query("TRGTOUT?", out result);

            return result;
        }

        /// <summary>
        /// トリガ測定ギャップを取得する。
        /// </summary>
        /// <returns>トリガ測定ギャップ</returns>
        public static string GetTriggerMGap()
        {
            string result = "";

            VisaMain.Query("TRGMGAP?", out result);

            return result;
        }

        /// <summary>
        /// 測定オフセットを取得する。
        /// </summary>
        /// <returns>測定オフセット</returns>
        public static string GetMeasOffset()
        {
            string result = "";

            VisaMain.Query("MEASOFFSET?", out result);

            return result;
        }

        /// <summary>
        /// Queries PREPHASECORR? and returns On only for the exact reply "ON"; any other text gives
        /// Off, as in GetDlOutput.
        /// </summary>
        public static OnOffSelector GetPrePhaseCorr()
        {
            string result = "";

            VisaMain.Query("PREPHASECORR?", out result);

            if (result == "ON")
            {
                return OnOffSelector.On;
            }
            else
            {
                return OnOffSelector.Off;
            }
        }



        /// <summary>
        /// パワー測定ONOFF、アベレージ数を取得する。
        /// </summary>
        /// <param name="MeasEnable">ON OFFか測定画面へ</param>
        /// <param name="AvgCount">アベレージ数</param>
        public static void GetMeasPwrInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            // One query returns both the on/off state and the average count, the same pair that
            // ApplySettings writes with PWR_SET.
            MeasureSettings ms = VisaMain.ReadMeasuretSettings("PWR_SET?");
            MeasEnable = ms.OnOff;
            AvgCount = ms.Count;
        }

        /// <summary>
        /// 変調測定ONOFF、アベレージ数を取得する。
        /// </summary>
        /// <param name="MeasEnable">ON OFFか測定画面へ</param>
        /// <param name="AvgCount">アベレージ数</param>
        public static void GetMeasModInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            MeasureSettings ms = VisaMain.ReadMeasuretSettings("MOD_SET?");
            MeasEnable = ms.OnOff;
            AvgCount = ms.Count;
        }

        /// <summary>
        /// ACLR測定ONOFF、アベレージ数を取得する。
        /// </summary>
        /// <param name="MeasEnable">ON OFFか測定画面へ</param>
        /// <param name="AvgCount">アベレージ数</param>
        public static void GetMeasAclrInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            MeasureSettings ms = VisaMain.ReadMeasuretSettings("ACLR_SET?");
            MeasEnable = ms.OnOff;
            AvgCount = ms.Count;
        }

        /// <summary>
        /// OBW測定ONOFF、アベレージ数を取得する。
        /// </summary>
        /// <param name="MeasEnable">ON OFFか測定画面へ</param>
        /// <param name="AvgCount">アベレージ数</param>
        public static void GetMeasObwInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            MeasureSettings ms = VisaMain.ReadMeasuretSettings("OBW_SET?");
            MeasEnable = ms.OnOff;
            AvgCount = ms.Count;
        }

        /// <summary>
        /// SEM測定ONOFF、アベレージ数を取得する。
        /// </summary>
        /// <param name="MeasEnable">ON OFFか測定画面へ</param>
        /// <param name="AvgCount">アベレージ数</param>
        public static void GetMeasSemInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            MeasureSettings ms = VisaMain.ReadMeasuretSettings("SEM_SET?");
            MeasEnable = ms.OnOff;
            AvgCount = ms.Count;
        }

        /// <summary>
        /// ステータスレジスタ情報を取得する。
        /// </summary>
        public static void GetStatusESR()
        {

            string Result = "";

            // The reply is read and discarded.
            VisaMain.Query("*ESR?", out Result);

        }

        /// <summary>
        /// Appends lang to the SYST:LANG command; the write result is dropped, so callers get no
        /// success flag.
        /// </summary>
        public static void SetLang(string lang)
        {
            VisaMain.Write("SYST:LANG " + lang);
        }

        /// <summary>
        /// CPC200のアプリケーションバージョンを取得する
        /// </summary>
        /// <returns>アプリケーションバージョン</returns>
        public static string GetNRVersion()
        {
            bool ret = true;

            string result = "";
            // In debug connection mode a fixed version string is returned without querying.
            if (VisaMain.IsDebugConnect)
            {
                result = "99.99.99b";
            }
            else
            {
                // The reply to this query is overwritten by the version query that follows.
                ret = VisaMain.Query("SYSERRALL?", out result);
                ret = VisaMain.Query("SYSVER?;SYSERRCODE?", out result);
                if (ret)
                {
                    // The reply is expected as "version;code". The version is used only when there
                    // are exactly two parts and the code is "0"; anything else returns empty.
                    string[] bufs = result.Split(';');
                    // For example, a reply of "X;0" returns "X", while "X;5" or a reply with no
                    // ';' returns an empty string.
                    if (bufs.Length == 2 && bufs[1] == "0")
                    {
                        result = bufs[0];
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }

            return result;
        }

        /// <summary>
        /// ENDCオプションの有無を確認し、SEM詳細結果の数を取得する。
        /// </summary>
        /// <returns>true:ENDCオプションあり false:なし</returns>
        public static bool CheckENDC(ref int SEM_FREQ_NUM)
        {
            bool ret = true;

            //ENDCオプション取得
            string Optlist = "";
            // In debug mode neither query runs, so the method returns true and SEM_FREQ_NUM is
            // left as passed in.
            if (!VisaMain.IsDebugConnect)
            {
                // ret is first set from this query and may then be overwritten with false by the
                // option check below.
                ret = VisaMain.Query("MFINFO? 9", out Optlist);

                //getid 9　から取得
                if (!Optlist.Contains("MX887018A-001") && !Optlist.Contains("MX887019A-001"))
                {
                    // Either option string marks ENDC as present. Without one the method returns
                    // false, but the detail count below is still read.
                    ret = false;
                }

                //SemDetailの表示数は解析数
                List<double> aChValue = new List<double>();

                aChValue = VisaMain.QueryDoubleArray("TTL_WORST_SEM_DET_LV?");

                // The detail reply holds level and frequency pairs, so the entry count is half the
                // values, for example 40 values give 20.
                SEM_FREQ_NUM = aChValue.Count / 2;

            }

            return ret;
        }

        /// <summary>
        /// Passes VisaMain's model string through unchanged.
        /// </summary>
        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }
    }
}
