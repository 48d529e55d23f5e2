 /*
  * Profile catalogue contracts. Every profile exposes its spec, configuration and P-line
  * classification. A sub-profile adds a link to its main profile and to its cached profile. A main
  * profile is itself a sub-profile that collects further sub-profiles and carries a caption and a
  * picture.
  */
 using System.Collections.Generic;
 using Dravarix.Core.Arrangement.Cache;
 using Dravarix.Core.Arrangement.Combinatorics;
 using Dravarix.Core.Arrangement.Configuration;
 using Dravarix.Core.Arrangement.Identification;
 using Dravarix.Core.Arrangement.Steelwork;
 using Dravarix.Core.Elements.Catalogue;
 using Dravarix.Core.Elements.Helper;
 using Dravarix.Core.Geometry;
 using Dravarix.Base.Catalog.Identification;
 using Dravarix.Base.Catalog.Profiles;
 
 namespace Dravarix.Core.Arrangement.Catalog.Profile
 {
   public interface IMainProfile : ISubProfile, IPictured
   {
     string Caption { get; }
 
     /// <summary>
     /// Sub-profiles are added through this method and read back through Subprofiles.
     /// </summary>
     void RegisterSubprofile(ISubProfile subProfile);
     IEnumerable<ISubProfile> Subprofiles { get; }
   }
 
   public interface ISubProfile : IProfile, IProfileProperty, IWithCachedSpecification
   {
     IMainProfile MainProfile { get; }
     ICachedProfile CachedProfile { get; }
   }
 
   public interface IProfile
   {
     ICatSpec CatSpec { get; }
     ProfileConfiguration Config { get; }
     PLineClassification PLines { get; }
   }
 }
