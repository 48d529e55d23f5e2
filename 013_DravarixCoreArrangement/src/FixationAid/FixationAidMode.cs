 /*
  * Says whether a fixation aid attaches to a wall or to a section.
  */
 namespace Dravarix.Core.Arrangement.FixationAid
 {
   public enum FixationAidMode
   {
     Wall = 1,
     Section = 2,
   }
 }
