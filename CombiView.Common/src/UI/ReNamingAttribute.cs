using System;

namespace Rendalor.SELNOVAN.CombiView.UI
{
   /// <summary>
   /// Represents an attribute that change the display Text of the AnalysisSettings properties.
   /// </summary>
   [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
   public sealed class ReNamingAttribute : Attribute
   {
      /// <summary>
      /// Gets or sets the text displayed on the GUI. 
      /// </summary>
      /// <value>The displayed text.</value>
      public string DisplayedText { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether a prefix is to be displayed. 
      /// </summary>
      /// <value>
      ///     <c>true</c> to display the prefix; otherwise, <c>false</c>.
      /// </value>
      public bool DisplayPrefix { get; set; }

      /// <summary>
      /// Gets or sets a value indicating whether a postfix is to be displayed.
      /// </summary>
      /// <value>
      ///     <c>true</c> to display the postfix; otherwise, <c>false</c>.
      /// </value>
      public bool DisplayPostfix { get; set; }

   }
}
