using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// A node of a limits tree: either a leaf holding the limits of one standard (or bandwidth, power
    /// class, packet type), or a group node holding child nodes.
    /// </summary>
    public class LimitViewModel : ILimitViewModel
    {
        private static readonly ReadOnlyObservableCollection<ILimitViewModel> NoChildren =
            new ReadOnlyObservableCollection<ILimitViewModel>(new ObservableCollection<ILimitViewModel>());

        private readonly ILimitViewModel parent;
        private bool isSelected;
        private bool isExpanded;
        private bool isInvalid;

        public LimitViewModel(string name, ConfigLimitsStd limits, ILimitViewModel parent = null)
            : this(name, limits, NoChildren, parent)
        {
        }

        public LimitViewModel(string name, ReadOnlyObservableCollection<ILimitViewModel> children, ILimitViewModel parent = null)
            : this(name, null, children, parent)
        {
        }

        private LimitViewModel(string name, ConfigLimitsStd limits, ReadOnlyObservableCollection<ILimitViewModel> children, ILimitViewModel parent)
        {
            this.Name = name;
            this.Limits = limits;
            this.Children = children;
            this.parent = parent;
        }

        public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };

        public string Name { get; private set; }

        public ReadOnlyObservableCollection<ILimitViewModel> Children { get; private set; }

        public ConfigLimitsStd Limits { get; private set; }

        public bool IsSelected
        {
            get { return this.isSelected; }
            set
            {
                if (value != this.isSelected)
                {
                    this.isSelected = value;
                    this.OnPropertyChanged("IsSelected");
                }

                // A selected node is shown, so its parent is opened.
                if (value && this.parent != null)
                {
                    this.parent.IsExpanded = true;
                }
            }
        }

        public bool IsExpanded
        {
            get { return this.isExpanded; }
            set
            {
                if (value != this.isExpanded)
                {
                    this.isExpanded = value;
                    this.OnPropertyChanged("IsExpanded");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the node holds a limit value that fails its check; a group node is
        /// invalid when one of its children is.
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                return this.isInvalid ||
                    (this.Limits != null && this.Limits.Any(limit => !string.IsNullOrEmpty(limit.Error))) ||
                    this.Children.Any(child => child.IsInvalid);
            }

            set
            {
                this.isInvalid = value;
                this.OnPropertyChanged("IsInvalid");
            }
        }

        public void Dispose()
        {
            foreach (ILimitViewModel child in this.Children)
            {
                child.Dispose();
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
