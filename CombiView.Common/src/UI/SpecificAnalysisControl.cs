namespace Rendalor.SELNOVAN.CombiView.UI
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.ComponentModel;

    /// <summary>
    /// Binds one property of a data object to an optional label control and an entry control. Each
    /// binding is applied when its control is assigned.
    /// </summary>
    public class SpecificAnalysisControl : ISpecificAnalysisControl
    {        
        private Control labelControl;
        private Control entryControl;
        private string propertyName;
        private INotifyPropertyChanged dataContext;
        private DependencyProperty entryDependencyProperty;
        private DependencyProperty labelDependencyProperty;

        /// <summary>
        /// Initializes a new instance of the SpecificAnalysisControl class.
        /// </summary>
        /// <param name="dataContext">
        /// A reference to the object containing the property to be bound to the data context.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property that is to be bound to the data context.
        /// </param>
        /// <param name="entryDependencyProperty">
        /// The dependency property associated with the entry.
        /// </param>
        public SpecificAnalysisControl(INotifyPropertyChanged dataContext, 
            string propertyName, DependencyProperty entryDependencyProperty)
            : this (dataContext, propertyName, null, entryDependencyProperty)
        {                        
        }

        /// <summary>
        /// Initializes a new instance of the SpecificAnalysisControl class.
        /// </summary>
        /// <param name="dataContext">
        /// A reference to the object containing the property to be bound to the data context.
        /// </param>
        /// <param name="propertyName">
        /// The name of the property that is to be bound to the data context.
        /// </param>
        /// <param name="labelDependencyProperty">
        /// The dependency property associated with the label.
        /// </param>
        /// <param name="entryDependencyProperty">
        /// The dependency property associated with the entry.
        /// </param>
        public SpecificAnalysisControl(INotifyPropertyChanged dataContext, 
            string propertyName, DependencyProperty labelDependencyProperty, 
            DependencyProperty entryDependencyProperty)
        {
            // Nothing is bound here. Bindings are made only when derived classes set Label or
            // Entry.
            this.dataContext = dataContext;
            this.propertyName = propertyName;            
            this.labelDependencyProperty = labelDependencyProperty;
            this.entryDependencyProperty = entryDependencyProperty;
        }

        public Control Label 
        {
            get
            {
                return this.labelControl;
            }

            // Assigning the control applies the binding right away, so dataContext and the
            // properties have to be set before this runs.
            protected set
            {
                this.labelControl = value;
                // Each assignment creates a new binding on the new control; the previous control
                // keeps its old binding.
                this.SetLabelBinding();
            }
        }

        public Control Entry 
        {
            get
            {
                return this.entryControl;
            }

            protected set
            {
                this.entryControl = value;
                this.SetEntryBinding();
            }
        }

        /// <summary>
        /// Sets the label binding.
        /// </summary>
        private void SetLabelBinding()
        {
            // With no label property, as in the three-argument constructor, the label is left
            // unbound.
            if (null != this.labelDependencyProperty)
            {
                // The label and the entry bind the same property path, so the label shows the same
                // value as the entry.
                Binding valueBinding = new Binding(this.propertyName);

                valueBinding.Source = this.dataContext;
                // A null label control here throws if a label property was given.
                this.labelControl.SetBinding(this.labelDependencyProperty, valueBinding);
            }
        }

        /// <summary>
        /// Sets the entry binding.
        /// </summary>
        private void SetEntryBinding()
        {
            // No null check is made, unlike the label path; the entry dependency property and the
            // control have to be non-null.
            Binding valueBinding = new Binding(this.propertyName);
                        
            // An explicit Source makes the binding independent of the control's inherited
            // DataContext.
            valueBinding.Source = this.dataContext;
            this.entryControl.SetBinding(this.entryDependencyProperty, valueBinding);
        }
    }
}
