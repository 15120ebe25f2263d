/*
 * Contract for a combo box that shows enum values by display name. It can reset to a default, take
 * its value from a property on a parameter object through reflection's PropertyInfo, and convert
 * between enum values and displayed names in both directions.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.Instrument;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.Viewer;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    public interface IEnumComboBox
    {
        void SetDefault();
        void SetValue(PropertyInfo propertyInfo, object parameterObject);
        object GetEnumValueFromDisplayedName(string displayName);
        string GetDisplayedNameFromValue(object value);
    }
}
