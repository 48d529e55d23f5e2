/*
 * Maps arbitrary elements onto the support hierarchy according to HierarchyConfigs.Current: it
 * picks collectors for supports and shapes, walks up owners to find an allowed support owner,
 * resolves the support or shape containing an element, and creates attachments in the configured
 * way. The configuration is read on every call, and each switch on a mode throws
 * ArgumentOutOfRangeException for a value it does not handle.
 */
using System;
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Geometry;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Design;
using Dravarix.Core.Elements.Design.Cabling;
using Dravarix.Core.Elements.Design.Supports;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Filters;
using Dravarix.Base.Addin.Naming;
using Dravarix.Base.Addin.Settings;
using Dravarix.Base.Utils.App;
using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Hierarchy
{
    public static class SupportFinder
    {
        /// <summary>
        /// Atta mode places the attachment on the tubing itself; Anci mode resolves the support's
        /// enclosing SUPPO and creates an ancillary there, throwing InvalidOperationException when
        /// that lookup does not yield a SuppoSupport.
        /// </summary>
        public static IPipeAttaLike CreatePipeAttaLike(ITubing tubing, IPosition position, IAddinSupportElement support) => HierarchyConfigs.Current.AttaMode switch
        {
            AttaMode.Atta => tubing.CreateAttachmentAt(position),
            AttaMode.Anci => (GetSupportOrNull(support) as SuppoSupport)?.CreateAncillary(tubing, position) ?? throw new InvalidOperationException($"Support {support} is not a SUPPO element."),
            _ => throw new ArgumentOutOfRangeException()
        };

        public static IRouteAttachmentPoint CreateRoutingAttaLike(ICablingPositioningElement positioningElement, IPosition position) =>
            positioningElement.CreateAttachmentAt(position);

        /// <summary>
        /// The support mode decides which element type is collected as a support.
        /// </summary>
        public static IElementCollector GetSupportCollector() => HierarchyConfigs.Current.SupportMode switch
        {
            SupportMode.Suppo => new UpdatingElementCollector<ISuppo>(),
            SupportMode.Structure => new UpdatingElementCollector<IStructure>(),
            SupportMode.Framework => new UpdatingElementCollector<IFramework>(),
            _ => throw new ArgumentOutOfRangeException()
        };

        public static IElementCollector GetShapeCollector() => HierarchyConfigs.Current.ShapeMode switch
        {
            ShapeMode.Framework => new UpdatingElementCollector<IFramework>(),
            ShapeMode.Subframework => new UpdatingElementCollector<ISubFramework>(),
            _ => throw new ArgumentOutOfRangeException()
        };

        /// <summary>
        /// Recursive walk: if the element itself does not qualify, its owner is tried, and so on
        /// until an owner qualifies or no owner remains, which gives null.
        /// </summary>
        public static ISupportOwner? GetAllowedSupportOwnerOrNull(IAddinElement element)
        {
            // An unusable element ends the walk at once, even if an owner further up would
            // qualify.
            if (!element.IsUsable())
                return null;

            switch (HierarchyConfigs.Current.SupportMode)
            {
                case SupportMode.Suppo:
                    // Suppo and Structure modes both accept a zone but return different owner
                    // kinds; Framework mode needs a structure.
                    if (element is IZone suppoZone && IsOwnerConditionFulfilled(element))
                        return new SuppoSupportOwner(suppoZone);
                    break;
                case SupportMode.Structure:
                    if (element is IZone structureZone && IsOwnerConditionFulfilled(element))
                        return new StructureSupportOwner(structureZone);
                    break;
                case SupportMode.Framework:
                    if (element is IStructure frameworkStructure && IsOwnerConditionFulfilled(element))
                        return new FrameworkSupportOwner(frameworkStructure);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return element.GetAvevaOwnerOrNull() is { } owner
                ? GetAllowedSupportOwnerOrNull(owner)
                : null;
        }

        private static bool IsOwnerConditionFulfilled(IAddinElement element)
        {
            // With the setting off every candidate qualifies and no PML is run.
            if (!HierarchySettings.RequireOwnerCondition) return true;
            // The current element is set before the batch runs, so the condition is evaluated
            // against this element.
            Base.Addin.Elements.Current.Element = element;
            // The configured condition is wrapped in bars as a PML string, evaluated and returned;
            // a result that is not a boolean, or is false, counts as not fulfilled.
            bool result = bool.TryParse(
                PmlCommands.RunBatch("!code = |" + HierarchySettings.OwnerCondition.Value + "|", "!ret = $!<code>",
                    "return !ret").ToString(), out bool b) && b;
            if (!result) DravarixLog.Info($"Element »{element}« does not fulfill {HierarchySettings.OwnerCondition.Value}");
            return result;
        }

        /// <summary>
        /// An enclosing SUPPO wins in every mode; otherwise the mode-specific owner is tried, and
        /// with withFallback a framework owner and then a structure owner are accepted whatever the
        /// mode.
        /// </summary>
        public static IAddinSupportElement? GetSupportOrNull(IAddinElement element, bool withFallback = true)
        {
            if (!element.IsUsable() || element is not IElement e) return null;
            if (e.GetOwnerWithType<ISuppo>() is { } suppo) return new SuppoSupport(suppo);

            // Suppo mode has no case here, so without a SUPPO owner it goes straight to the
            // fallback.
            switch (HierarchyConfigs.Current.SupportMode)
            {
                case SupportMode.Structure:
                    if (e.GetOwnerWithType<IStructure>() is { } structure)
                    {
                        return HierarchyConfigs.Current.ShapeMode switch
                        {
                            ShapeMode.Framework => new StructureFrameworkSupport(structure, false),
                            ShapeMode.Subframework => new StructureSubframeworkSupport(structure, false),
                            _ => throw new ArgumentOutOfRangeException()
                        };
                    }
                    break;
                case SupportMode.Framework:
                    if (e.GetOwnerWithType<IFramework>() is { } framework) return new FrameworkSupport(framework);
                    break;
            }

            // E.g. in Structure mode, an element with a framework owner but no structure owner
            // yields null here, and a FrameworkSupport when the fallback is allowed.
            if (!withFallback)
                return null;
            if (e.GetOwnerWithType<IFramework>() is { } fw) return new FrameworkSupport(fw);
            if (e.GetOwnerWithType<IStructure>() is { } structure2) return new StructureFrameworkSupport(structure2, false);
            return null;
        }

        public static IAddinShapeElement? GetShapeOrNull(IAddinElement element)
        {
            if (!element.IsUsable()) return null;
            if (element is ISubFramework subFramework) return new SubframeworkShape(subFramework);
            // A framework with a direct subframework member is represented by its first such
            // subframework; otherwise the framework itself is the shape.
            if (element is IFramework framework) return framework.GetDirectMembersWithType<ISubFramework>().FirstOrDefault() is { } containerSubframework ? new SubframeworkShape(containerSubframework) : new FrameworkShape(framework);
            // Any other element defers to its owner, so the nearest enclosing framework or
            // subframework decides the shape.
            if ((element as IElement)?.Owner is { } owner) return GetShapeOrNull(owner);
            return null;
        }

        public static bool TryGetAllowedSupportOwner(IAddinElement element, out ISupportOwner? supportOwner) =>
            (supportOwner = GetAllowedSupportOwnerOrNull(element)) != null;

        public static bool IsHierarchyElement(IAddinElement element) => element is IStructure or IFrameworkLike;
    }
}
