/*
 * Base for objects that announce property changes: subclasses raise PropertyChanged by name or
 * through a lambda that selects the property, and each raise then calls the AfterPropertyChanged
 * hook. Event argument objects are cached per property name in one static dictionary that every
 * instance and subclass shares, so repeated changes of the same property reuse a single
 * PropertyChangedEventArgs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Reflection;

namespace Rendalor.SELNOVAN.CombiView
{
	[Serializable]
	public abstract class BindableObject : INotifyPropertyChanged
	{
        /// <summary>
        /// An entry is added the first time a name is requested and is never removed, so the cache
        /// grows with the number of distinct names.
        /// </summary>
        private static readonly Dictionary<string, PropertyChangedEventArgs> EventArgCache =
            new Dictionary<string, PropertyChangedEventArgs>();
        /// <summary>
        /// Guards every read and write of EventArgCache, because instances on different threads
        /// share it.
        /// </summary>
        private static object syncObject = new object();
        private const string ErrorMessage = "{0} is not a public property of {1}";

		protected BindableObject()
		{

		}

		/// <summary>
		/// The backing delegate is left out of serialization, so subscribers are not serialized
		/// along with the object.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

        public static PropertyChangedEventArgs GetPropertyChangedEventArgs(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
            {
                throw new ArgumentException("propertyName cannot be null or empty.");
            }

            PropertyChangedEventArgs args;

            // The check, add and read all happen under one lock, so two threads asking for the
            // same new name get the same instance.
            lock (syncObject)
            {
                bool contains = EventArgCache.ContainsKey(propertyName);

                if (!contains)
                {
                    EventArgCache.Add(propertyName, new PropertyChangedEventArgs(propertyName));
                }

                args = EventArgCache[propertyName];
            }

            return args;
        }

		protected virtual void AfterPropertyChanged(string propertyName)
		{
		}

		/// <summary>
		/// Raises PropertyChanged for the property named by the given expression.
		/// </summary>
		/// <param name="property">An expression that selects the property that was changed.</param>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification="We are ok with the nested type.")]
		protected void OnPropertyChanged<TProperty>(Expression<Func<TProperty>> property)
		{
            // For () => Selected the body is a member access, and the name is "Selected".
            string name = GetMemberExpressioName(property);
            OnPropertyChanged(name);
		}

        protected void OnPropertyChanged(string propertyName)
        {            
            // Copying the delegate to a local means a subscriber removed between the null check
            // and the call cannot cause a null invocation.
            var handler = PropertyChanged;            
            if (handler != null)
            {
                PropertyChangedEventArgs args = GetPropertyChangedEventArgs(propertyName);
                handler(this, args);
            }
            // Runs whether or not anyone has subscribed. With no subscribers, a null or empty name
            // reaches this line without error, but with subscribers GetPropertyChangedEventArgs
            // throws first.
            AfterPropertyChanged(propertyName);
            
        }

        private static string GetMemberExpressioName<TProperty>(Expression<Func<TProperty>> property)
        {
            // Only a plain member access qualifies; a method call such as () => Name.Trim() fails
            // this cast and throws.
            var member = property.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression function did not contain a member expression.");
            }

            string name = member.Member.Name;
            return name;
        }

		/// <summary>
		/// Contract to ensure the property that is to be Raised is a valid property.
		/// </summary>
		/// <param name="propertyName">Name of the property to watch</param>
		[Conditional("DEBUG")]
	    private void VerifyProperty(string propertyName)
	    {
            Type type = GetType();

		    try
		    {
		        PropertyInfo propertyInfo = type.GetProperty(propertyName);
		        if (propertyInfo == null)
                    string.Format(ErrorMessage, propertyName, type.FullName);
		    }
		    catch (AmbiguousMatchException)
		    {
		    }
		}
	}
}
