/*
 * Adds per-property error reporting to a test configuration. SetPropertyStateColor records which
 * property names are in error, and the IDataErrorInfo indexer reports those names so bound entry
 * boxes can show an error state. After AddPropertyChangedHandler, every property change re-runs
 * the virtual ApplySettings and SetPropertyStateColor overloads that derived segments override.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using System;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Linq.Expressions;

    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.CombiView.Graph;
    
    public class BaseSegment : TestConfiguration, IDataErrorInfo
    {
        
        /// <summary>
        /// Holds the names of properties currently marked as errors; SetPropertyStateColor keeps it
        /// free of duplicates.
        /// </summary>
        private Collection<string> errPropertyName = new Collection<string>();

        /// <summary>
        /// アプレットで未使用
        /// </summary>
        [DoNotDisplay]
        public string Error
        {
            get { return string.Empty; }
        }


        /// <summary>
        /// アプレットで未使用
        /// </summary>
        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // Returns "Error : " plus the name when the name is listed, for example "Error :
                // Level", and an empty string otherwise, which means no error.
                string retVal = string.Empty;
                var errProp = errPropertyName;
                foreach (var prop in errProp)
                {
                    if (prop == propertyName)
                    {
                        retVal = "Error : " + propertyName;
                        break;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Setting the Text Color from a Lambda Expression
        /// </summary>
        /// <typeparam name="T">Specify the type of the entry box</typeparam>
        /// <param name="e">Lambda Expression</param>
        /// <param name="state">specify normal: true, error: false </param>
        protected void SetPropertyStateColor<T>(Expression<Func<T>> e, bool state)
        {
            // The lambda must be a plain member access such as () => Level; any other body makes
            // this cast throw InvalidCastException.
            MemberExpression memberExpression = (MemberExpression)e.Body;
            var name = memberExpression.Member.Name;
            if (state)
            {
                if (errPropertyName.Contains(name))
                {
                    errPropertyName.Remove(name);
                }
            }
            else
            {
                if (errPropertyName.Contains(name) != true)
                {
                    errPropertyName.Add(name);
                }
            }
            // Raising the change makes bindings re-read the indexer. When the handler is attached,
            // it also triggers ApplySettings and the parameterless SetPropertyStateColor.
            OnPropertyChanged(name);
        }

        /// <summary>
        /// To implement in the applet segment class
        /// </summary>
        public virtual void SetPropertyStateColor()
        {
            
        }

        /// <summary>
        /// To implement in the applet segment class
        /// </summary>
        public virtual void InitPropertyState()
        {
            
        }

        public BaseSegment (string name) : base(name)
        {
        
        }

        public BaseSegment (string format, params string [] paramList)
            : this (ExString.FStr(format, paramList))
        {
        }

        ~BaseSegment ()
        {
            RemoveProperyChangedHandler();
        }

        public virtual void AddPropertyChangedHandler()
        {
            PropertyChanged += BaseSegment_PropertyChanged;
        }

        public virtual void RemoveProperyChangedHandler()
        {
            PropertyChanged -= BaseSegment_PropertyChanged;
        }

        protected void BaseSegment_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs on every property change, including the ones raised by SetPropertyStateColor<T>
            // itself.
            this.ApplySettings();
            this.SetPropertyStateColor();
        }

        public virtual bool ApplySettings()
        {
            return true;
        }

        /// <summary>
        /// Hides the base Add with new and only forwards to it.
        /// </summary>
        public new void Add (BaseGraph graph)
        {
            base.Add (graph);
        }        
    }
}
