 /*
  * Placeholder for an unresolved specification component. It keeps the name, provides missing
  * reference properties, and logs an error when it is constructed.
  */
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Elements.Helper;
 using Dravarix.Core.PmlNet;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public class MissingSpecificationComponent : IMissingCachedCatSpec
   {
     public string CatSpecName { get; }
     /// <summary>
     /// Any read of CatSpec throws InvalidOperationException with the spec name, so code that needs
     /// the real spec fails at that point.
     /// </summary>
     public ICatSpec CatSpec => throw new System.InvalidOperationException($"Cannot assign Missing Specification `{CatSpecName}`");
     public IReferenceProperties ReferenceProperties { get; set; }
 
     public MissingSpecificationComponent(string name, string category)
     {
       CatSpecName = name;
       ReferenceProperties = new MissingReferenceProperties();
       // The error is logged once for each instance constructed, so building the same missing name
       // twice logs it twice.
       PmlLog.Error($"Missing {category} Specification Component : {CatSpecName} (missing currently expected)");
     }
 
     public override string ToString() => CatSpecName;
   }
 }
