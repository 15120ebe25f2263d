using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.Manager
{
    /**
     * Represents a menu or menu item 
     * 
     * There is only one Root component. The RootComponent contains menu items, but does not
     * appear on the meun.
     */
    public class MenuComponent : INotifyPropertyChanged
    {
        /***
         * "<separator>"
         */
        private string menuItemName;
        private bool menuItemChecked;
        private bool menuItemIsSeparator;
        private bool menuItemIsEnabled;
        private string toolTipText;
        private Collection<MenuComponent> menuItems;

        /*
         * Default constructor - used to create a separator
         */
        public MenuComponent()
            : this("<separator>", false)
        {
            // Must stay after the chained constructor, which sets this flag to false; setting it
            // earlier would be overwritten.
            this.menuItemIsSeparator = true;
        }

        /*
         * This constructor defaults the item's checked state to false
         */
        public MenuComponent(string menuItemName)
            : this(menuItemName, false) { }

        /*
         * Called when a property is changed.
         */
        private PropertyChangedEventHandler propertyChanged = delegate { };

        /*
         * Constructor. 
         * @param menuItemName -  the name of the item
         * @param menuItemChecked - the checked state of the item
         */
        public MenuComponent(string menuItemName, bool menuItemChecked)
        {
            if (string.IsNullOrEmpty(menuItemName))
            {
                throw new ArgumentException("The menu item name must not be null or empty");
            }

            this.menuItemName = menuItemName;
            this.menuItemChecked = menuItemChecked;
            this.menuItemIsSeparator = false;
            this.menuItemIsEnabled = true;
            this.toolTipText = string.Empty;
            this.menuItems = new Collection<MenuComponent>();
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this.propertyChanged += value; }
            remove { this.propertyChanged -= value; }
        }

        // Property zum Beziehen der Bezeichnung
        public string Name
        {
            get { return menuItemName; }
        }

        public bool Checked
        {
            get { return menuItemChecked; }

            set
            {
                if (menuItemChecked != value)
                {
                    menuItemChecked = value;
                    this.OnPropertyChanged("Checked");
                }
            }
        }

        public bool IsSeparator
        {
            get { return menuItemIsSeparator; }
        }

        public bool IsEnabled
        {
            get { return menuItemIsEnabled; }

            set
            {
                if (menuItemIsEnabled != value)
                {
                    menuItemIsEnabled = value;
                    this.OnPropertyChanged("IsEnabled");
                }
            }
        }

        public string ToolTipText
        {
            get { return this.toolTipText; }

            set
            {
                // Null is a valid value here; events fire only on an actual change.
                if (toolTipText != value)
                {
                    toolTipText = value;
                    OnPropertyChanged("ToolTipText");
                }
            }
        }

        /**
         * Returns a read-only list of child components.
         */
        public ReadOnlyCollection<MenuComponent> Items
        {
            // Each call wraps the live child list, so children added later show through an earlier
            // wrapper, while callers cannot modify it.
            get { return new ReadOnlyCollection<MenuComponent>(menuItems); }
        }

        /*
         * Manages the checked state of the item
         * @param wasChecked - the last checked state of the item
         * @returns -  the new checked state of the item
         */
        public virtual bool ClickAction(bool wasChecked)
        {
            // The base item keeps its checked state; subclasses override this to toggle it.
            return wasChecked;
        }

        /**
         * Adds a child MenuComponent
         */
        protected MenuComponent AddMenuItem(MenuComponent menuItem)
        {
            // Only components made by the parameterless constructor have this flag, so only they
            // refuse children.
            if (menuItemIsSeparator)
            {
                throw new ArgumentException("Sub menu items can not be added to separator items");
            }

            // A null or an already added child is stored as given.
            menuItems.Add(menuItem);

            // Returns this parent, not the child, so several calls can be chained on one menu.
            return this;
        }

        /*
         * Fires a property changed event
         * @param propertyName - the name of the property that changed
         */
        private void OnPropertyChanged(string propertyName)
        {
            // The field starts as an empty delegate and removing handlers never drops it, so it is
            // never null and needs no check here.
            this.propertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
