/*
 * Describes what a pipe support can be fixed to. PipeBaseType bundles pipe end bricks with the
 * properties their present requirements ask for, which become its empty owning states.
 * PipeBaseTypes holds a few predefined types, a registry of selectable types, and an ordered chain
 * of lookup functions that resolve a base type from an element and a direction. The chain starts
 * with a wall check added in the static constructor, so walls resolve to Concrete ahead of any
 * lookup added later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Pipework;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Walls;
using Dravarix.Core.Interop.WindowsForms.AttributeControls;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public static class PipeBaseTypes
    {
        public static PipeBaseType Unset = new PipeBaseType("Unset");
        public static PipeBaseType Concrete = new PipeBaseType("Concrete", PipeEndBricks.Concrete);
        public static PipeBaseType FlatSteel = new PipeBaseType("Primary Steel",
            PipeEndBricks.ClampableSteel, PipeEndBricks.RegularWeldableSteel, PipeEndBricks.CrossWeldableSteel);
        public static PipeBaseType? DefaultFallback { get; set; }
        /// <summary>
        /// Filled only through Register; this class does not add the predefined fields above to it.
        /// </summary>
        public static ICollection<PipeBaseType> All { get; } = new List<PipeBaseType>();

        public static void Register(params PipeBaseType[] baseTypes)
        {
            foreach (var baseType in baseTypes)
                All.Add(baseType);
        }

        // First Lookups are done with higher priority.
        private static IList<Func<IElement, IDirection, PipeBaseType?>> GetOrNullFunctions { get; }
            = new List<Func<IElement, IDirection, PipeBaseType?>>();

        public static void AddLookupFunction(Func<IElement, IDirection, PipeBaseType?> getPipeBaseTypeOrNull)
            => GetOrNullFunctions.Add(getPipeBaseTypeOrNull);

        static PipeBaseTypes()
        {
            AddLookupFunction((element, _) =>
            {
                var wall = element.AsWall();
                return wall is null
                    ? null
                    : Concrete;
            });
        }

        /// <summary>
        /// Asks each lookup in registration order and returns the first non-null answer; if every
        /// lookup declines, or none is registered, the result is null. Example: for a wall element
        /// the built-in lookup answers Concrete before any later lookup is tried.
        /// </summary>
        public static PipeBaseType? GetOrNull(IElement element, IDirection directionToBase)
        {
            foreach (var getOrNullFunction in GetOrNullFunctions)
            {
                var baseTypeOrNull = getOrNullFunction(element, directionToBase);
                if (baseTypeOrNull is not null)
                    return baseTypeOrNull;
            }

            return null;
        }
    }

    public class PipeBaseType : IPictured
    {
        public string Caption { get; }

        public List<PipeEndBrick> PipeEndBricks { get; }

        public StateSet EmptyOwningStates { get; }

        public Func<Image> GetPic { get; set; }

        /// <summary>
        /// Takes its caption from the first brick, so at least one brick is needed, because First
        /// throws on an empty array.
        /// </summary>
        public PipeBaseType(params PipeEndBrick[] includedPipeEndBricks)
            : this(includedPipeEndBricks.First().Caption, includedPipeEndBricks)
            { }

        public PipeBaseType(string caption, params PipeEndBrick[] includedPipeEndBricks)
        {
            Caption = caption;
            PipeEndBricks = new List<PipeEndBrick>();
            EmptyOwningStates = new StateSet();
            AddPipeEndBricks(includedPipeEndBricks);
        }

        public ISelectableAttribute<PipeBaseType> AsSelectableAttribute()
            => new SelectableAttribute<PipeBaseType>(Caption, this);

        /// <summary>
        /// Appends bricks rather than replacing them, and merges each brick's present requirement
        /// properties into EmptyOwningStates.
        /// </summary>
        public void AddPipeEndBricks(params PipeEndBrick[] bricks)
        {
            PipeEndBricks.AddRange(bricks);
            foreach (var brick in bricks)
                EmptyOwningStates.Add(brick.Requirements.OfType<IPresentRequirement>()
                    .Select(r => r.Property));
        }
    }

    public static class PipeBaseTypeExtensions
    {
        public static PipeBaseType AddPic(this PipeBaseType baseType, string picName)
        {
            baseType.GetPic = Picturing.GenerateGetPic(picName);
            return baseType;
        }
    }
}
