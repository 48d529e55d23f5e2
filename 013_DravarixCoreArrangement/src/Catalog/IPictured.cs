 /*
  * Anything that can supply an image on demand through a settable factory.
  */
 using System;
 using System.Drawing;
 
 namespace Dravarix.Core.Arrangement.Catalog
 {
   public interface IPictured
   {
     Func<Image> GetPic { get; set; }
   }
 }
