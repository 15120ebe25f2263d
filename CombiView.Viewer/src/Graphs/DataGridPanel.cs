/*
 * Shows an object's public instance properties as rows of display name and formatted value,
 * leaving out any property marked with DoNotDisplayAttribute. DataGridPanel reads the object's
 * properties by reflection once, in its constructor, and creates one DataGridItem per property.
 * Each item listens to the object's PropertyChanged event and reads its own property again when a
 * change is reported. A value is formatted with the format string and units from the property's
 * numeric result attribute, when that attribute is present.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.UI;
using System.Reflection;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    public class DataGridItem : BindableObject
    {
        private PropertyInfo propertyInfo;
        private INotifyPropertyChanged paramObject;

        private string itemName;
        private string value;

        public DataGridItem(PropertyInfo propertyInfo, INotifyPropertyChanged paramObject)
        {
            this.propertyInfo = propertyInfo;
            this.paramObject = paramObject;
            // The handler ignores e.PropertyName, so a change to any one property makes every item
            // re-read and re-format its own value.
            this.paramObject.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ParamObjectPropertyChangedHandler);
            // This must come after both fields are assigned, because reading the name and the
            // value uses propertyInfo and paramObject.
            CreateDataGridElement();
        }

        // This is called via reflection, so hide unused warning
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="This is called via reflection")]
        public string ItemName
        {
            get { return itemName; }
            set
            {
                itemName = value;
                OnPropertyChanged(() => ItemName);
            }
        }

        // This is called via reflection, so hide unused warning
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification="This is called via reflection")]
        public string Value
        {
            get { return value; }
            set
            {
                this.value = value;
                OnPropertyChanged(() => Value);
            }
        }

        private void ParamObjectPropertyChangedHandler(Object sender, PropertyChangedEventArgs e)
        {
            Value = GetValue();
        }

        private void CreateDataGridElement()
        {
            ItemName = GetItemName();
            Value = GetValue();
        }

        private string GetUnits()
        {
            var retVal = string.Empty;
            var nra = propertyInfo.GetNumericResultAttribute();
            if (nra != null)
            {
                retVal = nra.UnitsName;
            }

            return retVal;
        }

        private string GetValue()
        {
            // If the property has no numeric result attribute, a default-constructed one is used
            // so the format check below still has an instance to read.
            var nra = propertyInfo.GetNumericResultAttribute() ?? new NumericResultAttribute();

            var holder = new StringBuilder("{0}");
            if (!String.IsNullOrEmpty(nra.FormatString))
            {
                // Inserts the format string into the placeholder. For example, FormatString "F2"
                // turns "{0}" into "{0:F2}", so 3.14159 is shown as "3.14".
                holder.Replace("}", ":" + nra.FormatString + "}");
            }
            var retVal = String.Format(holder.ToString(), propertyInfo.GetValue(paramObject, null));
            var sb = new StringBuilder(retVal);
            var units = GetUnits();
            if (String.IsNullOrEmpty(units))
            {
                return sb.ToString();
            }
            // A percent sign is attached with no space, giving "45%", while other units such as
            // "mm" get a space, giving "12 mm".
            if (units != "%")
            {
                sb.Append(" ");
            }
            sb.Append(units);
            return sb.ToString();
        }

        private string GetItemName()
        {
            return propertyInfo.GetDisplayNameForProperty();
        }
    }

    /// <summary>
    /// Interaction logic for DataGridPanel.xaml
    /// </summary>
    public partial class DataGridPanel : UserControl
    {
        private INotifyPropertyChanged dataObject;

        private ICollection<DataGridItem> dataGridItems;

        public DataGridPanel(INotifyPropertyChanged dataObject)
        {
            this.InitializeComponent();
            this.dataGridItems = new Collection<DataGridItem>();
            this.dataObject = dataObject;
            GoThroughParameterObjectAndCreateItems();
        }

        public ReadOnlyCollection<DataGridItem> DataGridItems
        {
            // Each read returns a new read-only copy of the items, so keeping the result does not
            // track the list itself.
            get { return dataGridItems.ToList().AsReadOnly(); }
        }

        private static bool ContainsAttribute<TAttribute>(PropertyInfo propertyInfo)
        {
            // True when the property declares at least one attribute of type TAttribute.
            return propertyInfo.GetCustomAttributes(typeof(TAttribute), false).Count() > 0;
        }

        private void GoThroughParameterObjectAndCreateItems()
        {
            // The rows follow the order that GetProperties returns, and reflection does not
            // guarantee that this is declaration order.
            var props = dataObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo propertyInfo in props)
            {
                if (!ContainsAttribute<DoNotDisplayAttribute>(propertyInfo))
                {
                    this.dataGridItems.Add(new DataGridItem(propertyInfo, this.dataObject));
                }
            }
        }
    }
}
