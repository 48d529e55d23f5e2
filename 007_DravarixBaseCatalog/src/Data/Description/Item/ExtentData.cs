/*
 * Holds axis-aligned 3D extents registered under a string id and checks that they have a real
 * size. Each extent is created through Add, which stores it in a static registry keyed by its id.
 * The constructor puts each axis's bounds in order, and IsValid then rejects the built-in
 * placeholder and any extent that is flat on an axis.
 */
using System;
using Dravarix.Base.Utils;
using Dravarix.Base.Utils.App;

namespace Dravarix.Base.Catalog.Data.Description.Item
{
   public interface IExtentData
   {
      bool IsValid { get; }

      string ExtendDravarixId { get; }
      double MinimumX { get; }
      double MaximumX { get; }
      double MinimumY { get; }
      double MaximumY { get; }
      double MinimumZ { get; }
      double MaximumZ { get; }
   }

   public class ExtentData : IExtentData
   {
      /// <summary>
      /// Every extent is registered here by Add. It must be declared above IgnoreExtend, because
      /// static initializers run in textual order and Add needs this registry.
      /// </summary>
      private static readonly ICollectionRegistry<string, IExtentData> ViaExtentDravarixIdRegistry =
         new StringPropertyCollectionRegistry<IExtentData>(d => d.ExtendDravarixId);

      public static IReadonlyCollectionRegistry<string, IExtentData> ViaExtentDravarixId => ViaExtentDravarixIdRegistry;

      /// <summary>
      /// This zero-size placeholder is registered under "IgnoreExtend", and IsValid returns false
      /// for it without logging.
      /// </summary>
      private static readonly IExtentData IgnoreExtend = Add("IgnoreExtend", 0, 0, 0, 0, 0, 0);

      private ExtentData(
         string extendDravarixId,
         double minX, double maxX,
         double minY, double maxY,
         double minZ, double maxZ)
      {
         ExtendDravarixId = extendDravarixId;
         // Each pair is put in order, so bounds given in reverse still work: minX 5 and maxX 2
         // give MinimumX 2 and MaximumX 5.
         MinimumX = Math.Min(minX, maxX);
         MaximumX = Math.Max(minX, maxX);
         MinimumY = Math.Min(minY, maxY);
         MaximumY = Math.Max(minY, maxY);
         MinimumZ = Math.Min(minZ, maxZ);
         MaximumZ = Math.Max(minZ, maxZ);
      }

      public string ExtendDravarixId { get; }
      public double MinimumX { get; }
      public double MaximumX { get; }
      public double MinimumY { get; }
      public double MaximumY { get; }
      public double MinimumZ { get; }
      public double MaximumZ { get; }

      public bool IsValid
      {
         get
         {
            if (this == IgnoreExtend)
            {
               return false;
            }

            // Every axis needs a strictly positive size. An extent with MinimumZ equal to MaximumZ
            // fails, and the error is logged again on each read.
            var isValid = MaximumX - MinimumX > 0 && MaximumY - MinimumY > 0 && MaximumZ - MinimumZ > 0;
            if (!isValid)
            {
               DravarixLog.Error($"Invalid extend of {ExtendDravarixId}: {MinimumX} {MaximumX} {MinimumY} {MaximumY} {MinimumZ} {MaximumZ}");
            }
            return isValid;
         }
      }

      public static IExtentData Add(string extendDravarixId, double minX, double maxX, double minY, double maxY,
         double minZ, double maxZ)
      {
         // The constructor is private, so this is the only way an extent is created, and each one
         // is registered.
         var d = new ExtentData(extendDravarixId, minX, maxX, minY, maxY, minZ, maxZ);
         ViaExtentDravarixIdRegistry.Register(d);
         return d;
      }
   }
}
