namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class EnumListItem<T> where T : struct // Had to make this into a class instead of an enum so it could work with WPF ComboBox
    {
        /// <summary>
        /// The enum check runs at construction because the struct constraint alone also admits
        /// non-enum value types.
        /// </summary>
        public EnumListItem(T enumValue) // Value returns this enum value
        {
            if (!typeof(T).IsEnum) // Extra safety check
            {
                throw new System.ArgumentException("T must be an enumerated type");
            }

            Value = enumValue; // Preserve the enum value passed in
        }

        /// <summary>
        /// Lets derived classes build an item without a value and supply it through the virtual
        /// Value.
        /// </summary>
        protected EnumListItem()
        {            
        }

        public string DisplayName
        {
            get
            {
                return Value.GetDescription();
            }
        }

        public virtual T Value { get; set; } // Return the enum - later displayed in ComboBox
    }
}
