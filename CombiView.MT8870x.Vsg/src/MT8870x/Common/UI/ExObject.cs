/*
 * Parses the object's text as an int; text such as "2.0" throws FormatException.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public static class ExObject
    {
        public static int ToInt(this object obj)
        {
            return int.Parse(obj.ToString());
        }

    }
}
