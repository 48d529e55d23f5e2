 /*
  * A fixation aid with a position, orientation, mode, profile spec and beta angle. It can be
  * visualised as graphical aids, and it can create or delete a building element.
  */
 using Dravarix.Base.Addin.Elements;
 using Dravarix.Core.Elements;
 using Dravarix.Core.Elements.Catalogue;
 using Dravarix.Core.Elements.Helper;
 using Dravarix.Base.Geometry;
 using Dravarix.Core.Elements.Design;
 using Dravarix.Core.Interop.GraphicalAid;
 
 namespace Dravarix.Core.Arrangement.FixationAid
 {
   public interface IFixationAid
   {
     IFreeDesignElement Fixation { get; }
     IAddinElement Building { get; }
 
     IPosition Position { get; set; }
     IOrientation Orientation { get; set; }
     FixationAidMode Mode { get; set; }
     ICatSpec Profile { get; set; }
     double BetaAngle { get; set; }
 
     /// <summary>
     /// The section direction is optional and defaults to null.
     /// </summary>
     void SetOrientation(IDirection connectionDirection, IDirection sectionDirection = null);
     void Visualize(StyledGraphicalAids aid);
     IElement CreateBuilding();
     void DeleteBuilding();
   }
 }
