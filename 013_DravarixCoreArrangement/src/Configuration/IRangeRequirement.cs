 /*
  * A range requirement that tests values, exposes its range array, and reports whether it is
  * almost fixed.
  */
 using System;
 
 namespace Dravarix.Core.Arrangement.Configuration
 {
   public interface IRangeRequirement : IPropertyRequirement
   {
     IRangeProperty Property { get; }
     double[] Range { get; }
     bool IsFulfilledBy(double value);
     bool IsAlmostFixed(double tolerance = .25);
   }
 }
