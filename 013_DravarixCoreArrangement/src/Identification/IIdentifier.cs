 /*
  * An identifier with a key and a description, belonging to a family and having a picture.
  */
 using System;
 using System.Drawing;
 
 namespace Dravarix.Core.Arrangement.Identification
 {
   public interface IIdentifier
   {
     string Key { get; }
     string Description { get; }
     IFamily Family { get; }
     Func<Image> GetPic { get; }
   }
 }
