/*
 * Pairs an enum value with its ReNamingAttribute DisplayedText, which is read once in the
 * constructor and returned by ToString.
 */
using System;

namespace Rendalor.SELNOVAN.CombiView.UI
{
  public class EnumWithAttributeProperties<TEnum> where TEnum : struct
  {
    public EnumWithAttributeProperties( TEnum value )
    {
      Value = value;

      // The generic TEnum is converted to Enum so it can be passed to the attribute lookup.
      var valueEnum = (Enum)Convert.ChangeType( value, typeof( Enum ) );
      DisplayText = Helpers.GetAttributeValue<ReNamingAttribute, string>( valueEnum, x => x.DisplayedText );
    }

    public TEnum Value
    {
      get;
      private set;
    }

    public string DisplayText
    {
      get;
      private set;
    }

    public override string ToString()
    {
      return DisplayText;
    }
  }
}
