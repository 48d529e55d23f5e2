 /*
  * A family of identifiers with a shortcut, a description and a picture, to which identifiers are
  * added.
  */
 using System;
 using System.Collections.Generic;
 using System.Drawing;
 
 namespace Dravarix.Core.Arrangement.Identification
 {
   public interface IFamily
   {
     string Shortcut { get; }
     string Description { get; }
     Func<Image> GetPic { get; }
     void Add(IIdentifier identifier);
     IEnumerable<IIdentifier> Identifiers { get; }
   }
 }
