using System;
using Rendalor.SELNOVAN.CombiView.Interfaces.Viewer;

namespace Rendalor.SELNOVAN.CombiView.UI
{
   /// <summary>
   /// When applied to a property, allows a detail control to be specified for that property.
   /// The detail control class must implement the IAutoParameterSpecificControl interface.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
   public sealed class SpecificControlAttribute : Attribute
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="SpecificControlAttribute"/> class.
      /// </summary>
      /// <param name="itemPartType">Item part Type where the special control shall be integrated.</param>
      /// <param name="specificControlDetailType">A Type that implements the IAutoParameterSpecificControl interface.</param>
      /// <exception cref="System.ArgumentException">specificControlDetail Type must be an object that implements the  interface</exception>
      public SpecificControlAttribute(ItemPartType itemPartType, Type specificControlDetailType)
      {
         this.ItemPartType = itemPartType;
         // The check matches by interface name only, and it also finds interfaces the type gets
         // from a base class or another interface.
         string interfaceName = typeof(IAutoParameterSpecificControl).Name;
         // A null type fails here with NullReferenceException, not ArgumentException.
         if (specificControlDetailType.GetInterface(interfaceName) != null)
         {
            this.SpecificControlDetailType = specificControlDetailType;
         }
         else
         {
            // Attribute constructors run when the attribute is read through reflection, so this
            // error appears at that point and not at compile time.
            throw new ArgumentException(string.Format("specificControlDetail Type must be an object that implements the {0} interface", interfaceName));
         }
      }

      /// <summary>
      /// Gets the special Control Detail type used for the auto generated parameter view.
      /// </summary>
      /// <value>The Type specificControlDetail.</value>
      public Type SpecificControlDetailType { get; private set; }

      /// <summary>
      /// Gets the Item Part Type where the Specific control shall be included.
      /// </summary>
      /// <value>The part of the Control employed (one of Title, Detail, ...).</value>
      public ItemPartType ItemPartType { get; private set; }

   }
}
