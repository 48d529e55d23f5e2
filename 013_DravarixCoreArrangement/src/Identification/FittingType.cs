 /*
  * Bit flags for a fitting's position. Starts combines Lonely, Senior and First into 11; Ends
  * combines Lonely, Junior and Forth into 69.
  */
 using System;
 
 namespace Dravarix.Core.Arrangement.Identification
 {
   [Flags]
   public enum FittingType
   {
     Lonely = 1,
     Senior = 2,
     Junior = 4,
     First = 8,
     Second = 0x0010,
     Third = 0x0020,
     Forth = 0x0040,
     Cross = 0x0080,
 
     Starts = Lonely + Senior + First,
     Ends = Lonely + Junior + Forth
   }
 }
