using System;
using System.ComponentModel;
using System.Reflection;

namespace Rendalor.SELNOVAN.CombiView
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Returns the text of the enum member's Description attribute, or the member's name when it has none.
        /// </summary>
        public static string GetDescription<T>(this T value) where T : struct
        {
            FieldInfo field = typeof(T).GetField(value.ToString());
            DescriptionAttribute attribute = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return attribute == null ? value.ToString() : attribute.Description;
        }
    }
}
