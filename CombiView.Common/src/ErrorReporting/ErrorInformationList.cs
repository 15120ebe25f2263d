using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.ErrorReporting
{
    /// <summary>A error information class that holds a list of error information.  This allows the error
    /// reporter to show the user a set of things they can do to fix the problem.</summary>
    public class ErrorInformationList : IErrorInformationList
    {
        #region Private Fields

        private TextMarkerStyle markerStyle;
        private IList<string> items;
        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="ErrorInformationList"/> class.</summary>
        /// <param name="markerStyle">The type of bullet to use.</param>
        /// <param name="items">The list of items to put into this section.</param>
        public ErrorInformationList(TextMarkerStyle markerStyle, IList<string> items)
        {
            this.markerStyle = markerStyle;
            // The caller's list is stored, not copied, so later edits to it appear through Items.
            this.items = items;
        }

        /// <summary>Initializes a new instance of the <see cref="ErrorInformationList"/> class.</summary>
        /// <param name="items">The list of items to put into this section.</param>
        public ErrorInformationList(IList<string> items)
            : this(TextMarkerStyle.Disc, items)
        {
        }
        #endregion

        #region Public Properties

        /// <summary>Gets the interface type.  This should be used as the key for the template.</summary>
        /// <value>Must return the IErrorInformationItem so that the error
        /// will choose the correct template.</value>
        public Type InterfaceType
        {
            get
            {
                // The template is chosen by this type, so it must stay IErrorInformationList.
                return typeof(IErrorInformationList);
            }
        }

        /// <summary>Gets the marker style.</summary>
        public TextMarkerStyle MarkerStyle
        {
            get
            {
                return markerStyle;
            }
        }

        /// <summary>Gets the items.</summary>
        public ReadOnlyCollection<string> Items
        {
            get
            {
                // A new read-only wrapper is made on each get, but every wrapper views the same
                // live list. A null list makes the ReadOnlyCollection constructor throw
                // ArgumentNullException here rather than in the constructor.
                return new ReadOnlyCollection<string>(items);
            }
        }
        #endregion
    }
}
