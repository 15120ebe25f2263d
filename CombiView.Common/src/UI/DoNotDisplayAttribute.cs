using System;

namespace Rendalor.SELNOVAN.CombiView.UI
{
   /// <summary>
   /// When applied to a class or property, indicates that a control representing
   /// the class or property should not be created or displayed.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
   public sealed class DoNotDisplayAttribute : Attribute
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="DoNotDisplayAttribute"/> class.
      /// </summary>
      public DoNotDisplayAttribute()
      {
      }
   }
}
