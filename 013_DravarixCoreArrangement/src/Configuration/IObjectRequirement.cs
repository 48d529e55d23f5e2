 /*
  * Requirement on an object property that holds the required object.
  */
 using System;
 
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IObjectRequirement<T> : IPropertyRequirement
   {
     IObjectProperty<T> Property { get; }
     T Object { get; }
   }
 }
