/*
 * Extension helpers shared by the UI code. They cover unit and display conversion for doubles,
 * typed access to SpecificAnalysisControl objects that must be Ar2ComboBox, string parsing for
 * instrument replies, and short SCPI query and write wrappers over VisaMain. The parsers map the
 * instrument's placeholders to sentinels: "-" or "NONE" become NaN, and "-" becomes Int32.MaxValue
 * for integers. The query helpers pass the command string straight to VisaMain and convert its
 * reply. ON/OFF replies become OnOffSelector values.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System.Windows.Forms;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    // ================  double =================
    public static class ExDouble
    {
        /// <summary>
        /// Divides by 1,000,000, so 2.5e9 Hz gives 2500 MHz.
        /// </summary>
        public static double ToMHz(this double hz) { return hz / 1000000; }
        /// <summary>
        /// The cast truncates toward zero, so 3.9 gives 3 and -3.9 gives -3.
        /// </summary>
        public static int ToInt(this double db) { return (int)db; }
        public static string ToFmString(this double db)
        {
            // double.Equals treats NaN as equal to NaN, unlike ==, so NaN values are shown as
            // "---".
            if (double.NaN.Equals(db))
                return "---";
            else   
                return db.ToString();
        }

    }

    // ================  SpecificAnalysisControl =================
    public static class ExSpecificAnalysisControl
    {
        private static Ar2ComboBox ToA2Cb(this CombiView.UI.SpecificAnalysisControl cb)
        {
            return (Ar2ComboBox)cb;
        }

        private static bool IsAr2ComboBox(this CombiView.UI.SpecificAnalysisControl cb)
        {
            return (cb is Ar2ComboBox);
        }



        /// <summary>
        /// Every public member below runs this check before casting. Any control that is not an
        /// Ar2ComboBox throws an Exception whose message names the control's runtime type.
        /// </summary>
        private static void CheckTypeForAr2(this CombiView.UI.SpecificAnalysisControl cb)
        {
            if (!(cb is Ar2ComboBox))
            {
                string msg = "this object is not Ar2ComboBox.\ntype:" + cb.GetType().Name;
                throw new Exception(msg);
            }
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void AddItem(this CombiView.UI.SpecificAnalysisControl cb, string displayText, object value)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().AddItem(displayText, value);
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void AddItem(this CombiView.UI.SpecificAnalysisControl cb, ComboBoxItem item)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().AddItem(item);
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void AddItem(this CombiView.UI.SpecificAnalysisControl cb, string displayText)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().AddItem(displayText);
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void Fill(this CombiView.UI.SpecificAnalysisControl cb, object[,] items)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().Fill(items);
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void Fill(this CombiView.UI.SpecificAnalysisControl cb, params object[] items)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().Fill(items);
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void AddItems(this CombiView.UI.SpecificAnalysisControl cb, params object[] parameters)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().Fill(parameters);
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void AddItems(this CombiView.UI.SpecificAnalysisControl cb, List<string> list)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().AddItems(list);
        }


        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static string SelectedName(this CombiView.UI.SpecificAnalysisControl cb)
        {
            cb.CheckTypeForAr2();
            return cb.ToA2Cb().SelectedName();
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static object SelectedValue(this CombiView.UI.SpecificAnalysisControl cb)
        {
            cb.CheckTypeForAr2();
            return cb.ToA2Cb().SelectedValue();
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void SelectItemByDisplayText(this CombiView.UI.SpecificAnalysisControl cb, string displayText)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().SelectItemByDisplayText(displayText);
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void SelectItemByValue(this CombiView.UI.SpecificAnalysisControl cb, object value)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().SelectItemByValue(value);
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void SelectFirstItem(this CombiView.UI.SpecificAnalysisControl cb)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().SelectFirstItem();
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void Clear(this CombiView.UI.SpecificAnalysisControl cb)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().Clear();
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void SetEnabled(this CombiView.UI.SpecificAnalysisControl cb, bool enabled)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().IsEnabled = enabled;
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static bool IsEnabled(this CombiView.UI.SpecificAnalysisControl cb)
        {
            cb.CheckTypeForAr2();
            return cb.ToA2Cb().IsEnabled;
        }

        /// <summary>
        /// SA2 と互換性を高めるための拡張メソッド
        /// </summary>
        public static void SetVisible(this CombiView.UI.SpecificAnalysisControl cb, bool isVisible)
        {
            cb.CheckTypeForAr2();
            cb.ToA2Cb().IsVisible = isVisible;
        }

        public static string SelectedValue2Text(this CombiView.UI.SpecificAnalysisControl cb)
        {
            cb.CheckTypeForAr2();
            return cb.SelectedValue().ToString();
        }

        /// <summary>
        /// True only when the selected value's text equals "ON", ignoring case. A null selected
        /// value throws at ToString.
        /// </summary>
        internal static bool IsOn(this CombiView.UI.SpecificAnalysisControl cb)
        {
            cb.CheckTypeForAr2();
            var s = cb.SelectedValue().ToString();
            return (s != null && s.ToUpper().Equals("ON"));
        }
    }

    // ================  string =================
    public static class ExString
    {
        /// <summary>
        /// Returns NaN for "-" or for "none" in any case. Any other text is parsed with the
        /// invariant culture, so "1.5" gives 1.5 whatever the system locale is. Text that is not a
        /// number throws.
        /// </summary>
        public static double ToDouble(this string s)
        {
            if (s.Equals("-") || s.ToUpper().Equals("NONE"))
                return double.NaN;
            else
                return double.Parse(s, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Parses as a double and truncates, so "3.9" gives 3 and "1e3" gives 1000. "-" gives
        /// Int32.MaxValue. For a string receiver, C# picks this method over ExObject.ToInt.
        /// </summary>
        public static int ToInt(this string s)
        {
            if (!s.Equals("-"))
                return (int)double.Parse(s, CultureInfo.InvariantCulture);
            else
                return Int32.MaxValue;
        }

        /// <summary>
        /// Whitespace-only text counts as empty, as do null and "".
        /// </summary>
        public static bool IsEmpty(this string s)
        {
            return (s == null || s.Length == 0 || s.Trim().Length == 0);
        }

        /// <summary>
        /// Ignores case and surrounding spaces. "PASS" gives true, "FAIL" gives false, and anything
        /// else gives null.
        /// </summary>
        public static bool? ToPass(this string s)
        {
            bool? b = null;
            switch (s.ToUpper().Trim())
            {
                case "PASS": b = true; break;
                case "FAIL": b = false; break;
            }
            return b;
        }

        // format.
        public static string FStr(this string format, params object[] paramList)
        {
            return string.Format(format, paramList);
        }

        // quick query
        public static string QStr(this string cmd)
        {
            return VisaMain.Query(cmd);
        }
        public static double QDbl(this string cmd)
        {
            return VisaMain.QueryDouble(cmd);
        }
        public static List<double> QDblList(this string cmd)
        {
            return VisaMain.QueryDoubleArray(cmd);
        }
        /// <summary>
        /// The length is a number of values. It is multiplied by VisaMain.ONE_DATA_SIZEMAX before
        /// being passed on, so 10 values request 10 × ONE_DATA_SIZEMAX.
        /// </summary>
        public static List<double> QDblList(this string cmd, int length)
        {
            return VisaMain.QueryDoubleArray(cmd, length * VisaMain.ONE_DATA_SIZEMAX);
        }
        public static List<double> QDblListBinary(this string cmd)
        {
            return VisaMain.QueryDoubleArrayBinary(cmd);
        }
        public static int QInt(this string cmd)
        {
            return VisaMain.QueryInt(cmd);
        }
        /// <summary>
        /// Unlike its neighbours this method has no this modifier, so it must be called as
        /// ExString.QBool(cmd).
        /// </summary>
        public static bool QBool(string cmd)
        {
            return VisaMain.QueryBool(cmd);
        }
        /// <summary>
        /// Passes count to VisaMain.Query and splits the reply on commas without trimming. An empty
        /// reply gives a list with one empty string.
        /// </summary>
        public static List<string> QStrList(this string cmd, int count = 300)
        {
            string[] data = VisaMain.Query(cmd, count).Split(',');
            return new List<string>(data);
        }
        /// <summary>
        /// Only a reply equal to "ON", ignoring case, maps to On. Any other reply maps to Off.
        /// </summary>
        internal static OnOffSelector QOnOff(this string cmd)
        {
            if (!QStr(cmd).ToUpper().Equals("ON"))
                return OnOffSelector.Off;
            else
                return OnOffSelector.On;
        }
        /// <summary>
        /// Only a reply of exactly 1 maps to On, so 0 and 2 both give Off.
        /// </summary>
        internal static OnOffSelector QIntToOnOff(this string cmd)
        {
            if (1 != QInt(cmd))
                return OnOffSelector.Off;
            else
                return OnOffSelector.On;
        }

        // quick command
        internal static bool CWrite(this string cmd)
        {
            return VisaMain.Write(cmd);
        }

    }

    public static class ExObject
    {
        /// <summary>
        /// Parses the object's text with int.Parse. Text such as "3.5" therefore throws, where
        /// ExString.ToInt would return 3. A null object throws at ToString.
        /// </summary>
        public static int ToInt(this object obj)
        {
            return int.Parse(obj.ToString());
        }
    }

    public static class ExIdentity
    {
        public static ActiveInstrument ToActiveInstrument(this Rendalor.SELNOVAN.Instrument.Identity id)
        {
            return (ActiveInstrument)id;
        }
    }
}
