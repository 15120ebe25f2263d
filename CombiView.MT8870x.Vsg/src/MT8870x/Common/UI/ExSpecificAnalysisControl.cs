/*
 * Extension methods let code hold a SpecificAnalysisControl, the type Ar2ComboBox.Create returns,
 * and still call combo operations on it. Every public method first calls CheckTypeForAr2, then
 * casts to Ar2ComboBox and forwards. Calls on any other control type fail with an Exception naming
 * the actual type instead of an InvalidCastException.
 */
using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public static class ExSpecificAnalysisControl
    {
        #region - local method -
        private static Ar2ComboBox ToA2Cb(this SpecificAnalysisControl cb)
        {
            return (Ar2ComboBox)cb;
        }

        private static bool IsAr2ComboBox(this SpecificAnalysisControl cb)
        {
            return cb is Ar2ComboBox;
        }

        /// <summary>
        /// A null control fails with NullReferenceException from GetType, not with this message.
        /// </summary>
        private static void CheckTypeForAr2(SpecificAnalysisControl cb)
        {
            if (!(cb is Ar2ComboBox))
            {
                string Message = "this object is not Ar2ComboBox.\ntype:" + cb.GetType().Name;
                throw new Exception(Message);
            }
        }
        #endregion

        public static void AddItem(this SpecificAnalysisControl cb, string displayText, object value)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().AddItem(displayText, value);
        }

        public static void AddItem(this SpecificAnalysisControl cb, ComboBoxItem item)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().AddItem(item);
        }

        public static void AddItem(this SpecificAnalysisControl cb, string displayText)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().AddItem(displayText);
        }

        public static void Fill(this SpecificAnalysisControl cb, object[,] items)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().Fill(items);
        }

        public static void Fill(this SpecificAnalysisControl cb, object[] items)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().Fill(items);
        }

        /// <summary>
        /// Goes through Fill(object[]), so each argument's ToString is both text and value:
        /// AddItems("On", "Off") adds two string-valued items.
        /// </summary>
        public static void AddItems(this SpecificAnalysisControl cb, params object[] parameters)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().Fill(parameters);
        }
        
        /// <summary>
        /// A List&lt;string&gt; argument picks this overload rather than the params one; each
        /// string is both text and value.
        /// </summary>
        public static void AddItems(this SpecificAnalysisControl cb, List<string> list)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().AddItems(list);
        }
        
        public static string SelectedName(this SpecificAnalysisControl cb)
        {
            CheckTypeForAr2(cb);
            return cb.ToA2Cb().SelectedName();
        }

        public static object SelectedValue(this SpecificAnalysisControl cb)
        {
            CheckTypeForAr2(cb);
            return cb.ToA2Cb().SelectedValue();
        }

        public static void SelectItemByDisplayText(this SpecificAnalysisControl cb, string displayText)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().SelectItemByDisplayText(displayText);
        }

        public static void SelectItemByValue(this SpecificAnalysisControl cb, object value)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().SelectItemByValue(value);
        }

        public static void SelectFirstItem(this SpecificAnalysisControl cb)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().SelectFirstItem();
        }

        public static void Clear(this SpecificAnalysisControl cb)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().Clear();
        }

        /// <summary>
        /// Only the combo is affected; the label stays as it is.
        /// </summary>
        public static void SetEnabled(this SpecificAnalysisControl cb, bool enabled)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().IsEnabled = enabled;
        }

        public static bool IsEnabled(this SpecificAnalysisControl cb)
        {
            CheckTypeForAr2(cb);
            return cb.ToA2Cb().IsEnabled;
        }

        /// <summary>
        /// Shows or collapses the label and combo together.
        /// </summary>
        public static void SetVisible(this SpecificAnalysisControl cb, bool isVisible)
        {
            CheckTypeForAr2(cb);
            cb.ToA2Cb().IsVisible = isVisible;
        }

        public static string SelectedValue2Text(this SpecificAnalysisControl cb)
        {
            CheckTypeForAr2(cb);
            // The value's text, for example "3" for an item from CreateIntSelector; the extension
            // SelectedValue repeats the type check.
            return cb.SelectedValue().ToString();
        }

        internal static Boolean IsOn(this SpecificAnalysisControl cb)
        {
            CheckTypeForAr2(cb);
            var value = cb.SelectedValue().ToString();
            // The match ignores case, so "On" and "on" both count; any other value, including "1",
            // is off.
            return (value != null && value.ToString().ToUpper().Equals("ON"));
        }
    }
}
