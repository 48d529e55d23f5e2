/*
 * Collects base and extension steps, then pairs each extension with its nearest unused base and
 * hands each pair to the subclass's Construct. Distance is measured from the extension's position
 * to the top of the base (Z plus E_Dim). Each base is used at most once, so any extension left
 * without a base is logged and skipped.
 */
using Dravarix.Habitus.Model.Catalogs;
using System;
using System.Collections.Generic;

namespace Dravarix.Dralavik.Constructor.Coordination
{
    internal abstract class ExtensionCoordinator : ICooordinator
    {
        private List<BuildingStep> BaseParts { get; } = new List<BuildingStep>();
        private List<BuildingStep> Extensions { get; } = new List<BuildingStep>();

        protected ExtensionCoordinator() { }

        public void RegisterBase(BuildingStep basePart)
        {
            BaseParts.Add(basePart);
        }

        public void RegisterExtension(BuildingStep extension)
        {
            Extensions.Add(extension);
        }

        protected abstract void Construct(BuildingStep basePart, BuildingStep extension);

        public void Execute()
        {
            var extensions = new List<BuildingStep>(Extensions);
            // A working copy, so matched bases can be removed without changing the registered
            // list.
            var bases = new List<BuildingStep>(BaseParts);

            // Extensions are matched in registration order, so an earlier extension claims a
            // shared nearest base first.
            foreach (var extPart in extensions)
            {
                var extPos = extPart.Part;

                double closestDist = double.MaxValue;
                BuildingStep closestBase = null;

                foreach (var basePart in bases)
                {
                    var pos = basePart.Part;
                    // The squared distance is enough for comparison. For example, an extension at
                    // (0,0,110) and a base at (0,0,0) with E_Dim 100 give 100.
                    double distSquared =
                        Math.Pow(extPos.Position.X - pos.Position.X, 2) +
                        Math.Pow(extPos.Position.Y - pos.Position.Y, 2) +
                        Math.Pow(extPos.Position.Z - (pos.Position.Z + pos.E_Dim), 2);

                    // A strict comparison keeps the earliest registered base when distances tie.
                    if (distSquared < closestDist)
                    {
                        closestDist = distSquared;
                        closestBase = basePart;
                    }
                }

                // This happens only once every base has been used, or when none were registered.
                if (closestBase == null)
                {
                    Constructor.Log(Severity.Warning, $"Warning: No base available for {extPart.CPart.Template.Name} at position {extPart.CPart.Position}");
                    continue;
                }
                else
                {
                    // The limit is squared to match distSquared, so this warns beyond 100 mm but
                    // still constructs.
                    if (closestDist > 100 * 100)
                    {
                        Constructor.Log(Severity.Warning, $"Warning: Distance from {extPart.CPart.Template.Name} to {closestBase.CPart.Template.Name} greater than 100mm");
                    }
                    Construct(closestBase, extPart);
                    bases.Remove(closestBase);
                }
            }
        }
    }
}
