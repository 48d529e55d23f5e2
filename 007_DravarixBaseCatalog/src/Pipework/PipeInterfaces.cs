/*
 * Defines pipe base types, each a named set of pipe end bricks, along with predefined types and a
 * registration list. When bricks are added to a type, the properties named by their present
 * requirements are collected into its EmptyOwningStates.
 */
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Utils;
using System.Collections.Generic;
using System.Drawing;
using Dravarix.Base.Addin.UserInterface;
using Dravarix.Core.Interop.WindowsForms.AttributeControls;
using Dravarix.Base.Utils.App;
using System.Linq;
using System;

namespace Dravarix.Base.Catalog.Pipework
{
    public static class PipeBaseTypes
    {
        public static PipeBaseType DefaultFallback { get; set; }
        public static PipeBaseType Unset = new PipeBaseType("NoPipeBase", "Unset", new PipeEndBrick[] { });
        public static PipeBaseType Concrete = new PipeBaseType("Concrete", "Concrete", PipeEndBricks.Concrete);
        public static PipeBaseType FlatSteel = new PipeBaseType("PrimarySteel", "Primary Steel", PipeEndBricks.ClampableSteel, PipeEndBricks.RegularWeldableSteel, PipeEndBricks.CrossWeldableSteel);
        /// <summary>
        /// Register only appends to All, and the predefined types above are not added to All here.
        /// </summary>
        public static ICollection<PipeBaseType> All { get; } = new List<PipeBaseType>();
        public static void Register(params PipeBaseType[] baseTypes)
        {
            foreach (PipeBaseType type in baseTypes) All.Add(type);
        }
    }
    public class PipeBaseType : IPictured
    {
        /// <summary>
        /// The caption comes from the first brick, so at least one brick is required; an empty
        /// array makes First throw.
        /// </summary>
        public PipeBaseType(string dravarixId, params PipeEndBrick[] includedPipeEndBricks) :
            this(dravarixId, includedPipeEndBricks.First().Caption, includedPipeEndBricks)
        { }
        public PipeBaseType(string dravarixId, string caption, params PipeEndBrick[] includedPipeEndBricks)
        {
            DravarixId = dravarixId;
            Caption = caption;
            // The picture getter is derived from the id, and the public setter can replace it
            // later.
            GetPic = Picturing.GenerateGetPic(dravarixId);
            PipeEndBricks= new List<PipeEndBrick>();
            EmptyOwningStates = new StateSet();
            AddPipeEndBricks(includedPipeEndBricks);
        }
        public string DravarixId { get; }
        public string Caption { get; }
        public List<PipeEndBrick> PipeEndBricks { get; }
        public StateSet EmptyOwningStates { get; }
        public Func<Bitmap> GetPic { get; set; }

        public ISelectableAttribute<PipeBaseType> AsSelectableAttribute() => new SelectableAttribute<PipeBaseType>(Caption, this);
        public void AddPipeEndBricks(params PipeEndBrick[] bricks)
        {
            PipeEndBricks.AddRange(bricks);
            foreach (IDemander brick in bricks)
            {
                // Each brick is cast to IDemander by the loop variable's type, so a brick that
                // does not implement it throws here.
                EmptyOwningStates.Add(brick.Requirements.OfType<IPresentRequirement>().Select(r => r.Property));
            }
        }
    }
}
