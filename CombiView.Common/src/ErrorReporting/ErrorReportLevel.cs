namespace Rendalor.SELNOVAN.CombiView.ErrorReporting
{
   /// <summary>
   /// The different levels of a reported error.
   /// </summary>
   public enum ErrorReportLevel
   {
      /// <summary>
      /// Use this at the start of the enum to give cleaner code.
      /// </summary>
      None = 0,

      /// <summary>
      /// An informative error or message.
      /// </summary>
      Information = 1,

      /// <summary>
      /// A warning slightly above information provided.
      /// </summary>
      Warning = 2,

      /// <summary>
      /// A warning that usually requires some actions from the user (like verifying if a setting change is correct).
      /// </summary>
      SeriousWarning = 3,

      /// <summary>
      /// A critical error happened. If no timeout context is associated, the application should be terminated.
      /// </summary>
      CriticalError = 4
   }
}
