namespace Utility.EventArgs
{
   using System;

   /// <summary>
   ///     Result event argument object
   /// </summary>
   public class ResultEventArgs : System.EventArgs
   {
      /// <summary>
      ///     Constructor for ResultEventArgs
      /// </summary>
      /// <param name="result">Result of an event</param>
      /// <param name="message">Message for failure</param>
      /// <param name="exception">Unhandled exceptions if any</param>
      public ResultEventArgs(bool result, string message = null, Exception exception = null)
      {
         // Message and exception default to null, so a plain success needs only the flag.
         this.Result = result;

         // Message is meant to describe a failure and may be null even when Result is false.
         this.Message = message;

         // The exception is kept as given and never rethrown here.
         this.Exception = exception;
      }

      /// <summary>
      ///     Gets a boolean result if a operation is success or failure 
      /// </summary>
      public bool Result { get; }

      /// <summary>
      ///     Message available for the failure operation
      /// </summary>
      public string Message { get; }

      /// <summary>
      ///     Exception if any unhandled exception happened
      /// </summary>
      public Exception Exception { get; }
   }
}
