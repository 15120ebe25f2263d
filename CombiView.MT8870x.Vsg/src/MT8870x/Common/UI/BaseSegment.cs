/*
 * Adds validation flags to a test configuration: property names are marked or cleared through a
 * lambda, and the IDataErrorInfo indexer reports an error text for each marked name. Every change
 * raises PropertyChanged for that property so that bound views ask again. Once
 * AddPropertyChangedHandler is called, any property change runs ApplySettings and then the
 * parameterless SetPropertyStateColor; both do nothing here, and subclasses override them.
 */
using System;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{

    public class BaseSegment : TestConfiguration,IDataErrorInfo
    {
        #region IDataErrorInfo Implement.

        /// <summary>
        /// Names of the properties currently flagged as in error; each name appears at most once.
        /// </summary>
        private Collection<string> errPropertyName = new Collection<string>();

        [DoNotDisplayAttribute]
        public string Error
        {
            get
            {
                return string.Empty;
            }
        }
               
        [DoNotDisplayAttribute]
        public string this[string propertyName]
        {
            get
            {
                    // A flagged property "Freq" yields "Error : Freq"; any name that is not
                    // flagged yields an empty string, which bindings take to mean valid.
                    foreach(string errparamName in errPropertyName)
                    {
                        if (errparamName == propertyName)
                        {
                            return "Error : " + propertyName;
                        }
                    }
                return string.Empty;
            }
        }

        #endregion


        /// <summary>
        /// Set Area Colors
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="e"></param>
        /// <param name="state"></param>
        protected void SetPropertyStateColor<T>(Expression<Func<T>> e, bool state)
        {
            // The lambda must be a plain member access such as () => Freq; any other body makes
            // this cast throw InvalidCastException.
            MemberExpression memberExpression = (MemberExpression)e.Body;
            string propertyName = memberExpression.Member.Name;

            // true clears the flag and false sets it; the Contains checks make repeated calls with
            // the same state change nothing.
            if (state)
            {
                if (errPropertyName.Contains(propertyName))
                {
                    errPropertyName.Remove(propertyName);
                }
            }
            else
            {
                if (!errPropertyName.Contains(propertyName))
                {
                    errPropertyName.Add(propertyName);
                }
            }

            // Redraw the Segment
            base.OnPropertyChanged(propertyName);
        }

        public virtual void SetPropertyStateColor()
        {
        }
        
        /// <summary>
        /// Initialize Property parameters
        /// </summary>
        public virtual void InitPropertyState()
        {
        }

        public BaseSegment(string name)
            : base(name)
        { }

        /// <summary>
        /// The segment name is built from the format and arguments by ExString.FStr.
        /// </summary>
        public BaseSegment(string format, params string[] paramList)
            : this(ExString.FStr(format, paramList)) { }

        ~BaseSegment()
        {
            RemoveProperyChangedHandler();
        }
        public virtual void AddPropertyChangedHandler()
        {
            base.PropertyChanged += new PropertyChangedEventHandler(BaseSegment_PropertyChanged);
        }
        public virtual void RemoveProperyChangedHandler()
        {
            base.PropertyChanged -= new PropertyChangedEventHandler(BaseSegment_PropertyChanged);
        }

        protected void BaseSegment_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Settings are applied before the error colours are refreshed.
            this.ApplySettings();


            this.SetPropertyStateColor();
        }

        public virtual bool ApplySettings()
        {
            return true;
        }

        public void Add(BaseGraph graph)
        {
            base.Add(graph);
        }
    }
}
