 
 /*
  * Holds one compile-time constant that marks a license as required.
  */
 namespace Dravarix.Core.App {
     internal static class License {
         internal const bool Required = true;
     }
 }
