/*
 * Defines a support brick that carries only properties, no geometry, and builds through an
 * exchangeable builder. Each instance records and demands its properties and creates its own
 * identifier in a family shared by all such bricks. It then registers that identifier with a
 * simple reconstructor for the catalogue spec of its data.
 */
using System;
using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Configuration;
using Dravarix.Base.Catalog.Identification;
using IdentificationRegistry = Dravarix.Core.Arrangement.Identification.IdentificationRegistry;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Base.Utils;
using Dravarix.Core.App;
using Dravarix.Core.Arrangement.Identification;
using Dravarix.Core.Data;
using Dravarix.Base.Catalog.Pipework.Build;

namespace Dravarix.Core.Arrangement.PipeSupport
{
    public class NonGeometricalBrick : Brick, IBuildablePipeBrick
    {
        /// <summary>
        /// Created once for the type on first use, so all instances share this family.
        /// </summary>
        private static IFamily NonGeometricalFamily { get; }
            = Catalog.Identification.Identification.AddFamily($"{Addin.Shortcut}Ng", "Non-geometrical supports");

        public IBaseData Data { get; }

        public IIdentifier? IdentifierOrNull { get; }

        public IPipeBrickBuilder Builder { get; set; }

        /// <summary>
        /// Reads Builder at the moment of access, so Builder must be assigned first; a delegate
        /// already taken keeps pointing at the old builder after Builder is replaced.
        /// </summary>
        public Action<IPipeSupportBuildContext> Build => Builder.Build;

        public NonGeometricalBrick(string shortcutExtension, IBaseData data,
            params IPresentProperty[] properties)
            : base(data.Caption)
        {
            Data = data;
            foreach (var property in properties)
            {
                InformationStates.Add(property);
                Demand(property);
            }

            // Each construction adds a new identifier, so two bricks with the same extension add
            // one each.
            IdentifierOrNull = Catalog.Identification.Identification.AddIdentifier(NonGeometricalFamily, shortcutExtension, NonGeometricalFamily.Caption);
            IdentificationRegistry.RegisterWithSimpleReconstructor(data.GetCachedCatSpec(), IdentifierOrNull, this);
        }
    }
}
