 /*
  * Wraps a catalogue spec, found by name or passed in directly, together with its reference
  * properties. Every instance registers itself with the identification registry during
  * construction.
  */
 using Dravarix.Core.Arrangement.Identification;
 using Dravarix.Core.Elements;
 using Dravarix.Core.Elements.Helper;
 
 namespace Dravarix.Core.Arrangement.Cache
 {
   public class CachedCatSpec : ICachedCatSpec
   {
     public string CatSpecName { get; }
     public ICatSpec CatSpec { get; }
 
     public IReferenceProperties ReferenceProperties { get; }
     
     protected internal CachedCatSpec(string catSpecName)
     {
       CatSpecName = catSpecName;
       // The name lookup may return null. CatSpec then stays null, but ReferenceProperties falls
       // back to MissingReferenceProperties, so callers still get a non-null object.
       CatSpec = ElementProvider.GetOrNull<ICatSpec>(CatSpecName);
       ReferenceProperties = CatSpec != null
           ? new CachedReferenceProperties(CatSpec)
           : new MissingReferenceProperties() as IReferenceProperties;
       // Registration is the last step and happens after all three properties are assigned.
       IdentificationRegistry.RegisterCachedCatSpec(this);
     }
 
     protected internal CachedCatSpec(ICatSpec catSpec)
     {
       // Unlike the name-based constructor, this one rejects null and takes the name from the
       // spec's FullName.
       CatSpec = catSpec ?? throw new System.ArgumentNullException(nameof(catSpec));
       CatSpecName = CatSpec.FullName;
       ReferenceProperties = new CachedReferenceProperties(CatSpec);
       IdentificationRegistry.RegisterCachedCatSpec(this);
     }
     
     public override string ToString() => CatSpecName;
   }
 }
