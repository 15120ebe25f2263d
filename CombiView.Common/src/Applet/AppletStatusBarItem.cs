/*
 * Holds the text, color, icon and weight of one status bar entry, first through the constructor
 * and later through setters the host binds to. Each setter stores its value and raises the change
 * notification even when the value is the same as before.
 */
using System;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Interfaces;

namespace Rendalor.SELNOVAN.CombiView.Applet
{
    /// <summary>
    /// An item of the viewer's status bar, found by its Id; the host binds to its properties.
    /// </summary>
    public class AppletStatusBarItem : BindableObject, IAppletStatusBarItem
    {
        private string text;
        private Brush textColor;
        private Uri iconSource;
        private double weight;

        /// <summary>
        /// Short form: empty text, no color, no icon and weight 0.
        /// </summary>
        public AppletStatusBarItem(string id)
            : this(id, string.Empty, null, null, 0)
        {
        }

        public AppletStatusBarItem(string id, string text, Brush textColor, Uri iconSource, double weight)
        {
            Id = id;
            this.text = text;
            this.textColor = textColor;
            this.iconSource = iconSource;
            // Fields are written directly here, so building an item raises no change
            // notifications.
            this.weight = weight;
        }

        public string Id { get; private set; }

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                OnPropertyChanged("Text");
            }
        }

        public Brush TextColor
        {
            get { return textColor; }
            set
            {
                textColor = value;
                OnPropertyChanged("TextColor");
            }
        }

        public Uri IconSource
        {
            get { return iconSource; }
            set
            {
                iconSource = value;
                OnPropertyChanged("IconSource");
            }
        }

        public double Weight
        {
            get { return weight; }
            set
            {
                weight = value;
                OnPropertyChanged("Weight");
            }
        }
    }
}
