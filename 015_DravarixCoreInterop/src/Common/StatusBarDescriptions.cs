/*
 * Shows the catalogue description of the current element in the status bar and keeps it current as
 * the model is edited. BeginTrackElements subscribes to current-element changes and database user
 * changes, and both handlers end in UpdateStatusDescription. That method records the owning
 * catalogue-defined element as LatestElement, so later edits can be checked against it. A flag
 * records whether the bar text was set here, so that only that text is cleared.
 */
using Dravarix.Base.Addin;
using Dravarix.Base.Addin.Elements;
using CurrentElementEventArgs = Dravarix.Base.Addin.Elements.CurrentElementEventArgs;
using Dravarix.Base.Catalog;
using Dravarix.Base.Catalog.Elements;
using Dravarix.Base.Catalog.Infrastructure;
using Dravarix.Core.Data;
using Dravarix.Core.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Events;
using Dravarix.Core.PmlNet;
using Dravarix.Core.PmlNet.Reflection;
using System;
using System.Linq;


namespace Dravarix.Core.Interop.Common
{
    public static class StatusBarDescriptions
    {
        static ICatalogueDefinedElement LatestElement{ get; set; }

        static bool IsLatestStatusAddinDescription;

        static AvevaStatusBar AvevaStatusBar => AvevaDependencyResolver.GetWindowManager().AvevaStatusBar;

        /// <summary>
        /// Any exception raised while reading the text becomes the marker INVALID, which
        /// UpdateStatusDescription handles the same way as an empty result.
        /// </summary>
        public static Func<IElement, string> GetDescriptionFor { get; set; } = (element) =>
        {
            string description;
            try
            {
                if (element is ICatalogueDefinedElement e) description = e.RText;
                else if (element is ICatSpec es) description = es.EvaluateRText();
                else description = "";
            }
            catch
            {
                description = "INVALID";
            }
            return description;
        };

        public static void BeginTrackElements()
        {
            // Removing each handler before adding it means repeated calls never attach it twice.
            Dravarix.Base.Addin.Elements.Current.ElementChanged -= Element_CurrentElementChanged;
            Dravarix.Base.Addin.Elements.Current.ElementChanged += Element_CurrentElementChanged;
            DatabaseEvents.UserChanges -= DatabaseEvents_UserChanges;
            DatabaseEvents.UserChanges += DatabaseEvents_UserChanges;
        }

        static void Element_CurrentElementChanged(object sender, CurrentElementEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(
                () => UpdateStatusDescription(e.CurrentElement as IElement), "Unhandled Exception");
        }

        static void DatabaseEvents_UserChanges(object sender, DbUserChangesEventArgs e)
        {
            ExceptionHandling.WarnAndIgnoreException(() =>
            {
                if (NeedDescriptionUpdate(LatestElement, e))
                    UpdateStatusDescription(LatestElement);
            }, "Unhandled Exception");
        }

        /// <summary>
        /// An update is needed when the element's SPRE attribute changed. It is also needed when
        /// the element is a section based on the add-in catalogue and some modified element
        /// resolves to this element through GetOwnerWithType&lt;ISectionLike&gt;(true).
        /// </summary>
        static bool NeedDescriptionUpdate(IElement element, DbUserChangesEventArgs changes)
        {
            if (!((IAddinElement)element).IsUsable()) return false;
            if (changes.IsAttributeModified(element, Aveva.Core.Database.DbAttributeInstance.SPRE)) return true;
            if (element is IAddinSectionElement section && CatalogConfiguration.IsBasedOnAddinCatalog(section) &&
                changes.ModifiedElements.Any(elem =>
                    element.Equals(elem.GetOwnerWithType<ISectionLike>(true))))
                return true;
            return false;
        }

        static void UpdateStatusDescription(IElement element)
        {
            AvevaStatusBar statusBar = AvevaStatusBar;
            if (statusBar is null) return;
            // This is stored before the catalogue check, so later edits are compared with the
            // owner of the last element handled, even if nothing was shown for it.
            LatestElement = element.GetOwnerWithType<ICatalogueDefinedElement>(true);
            // Only specs and design elements from the add-in catalogue get a description; any
            // other element goes to the else branch.
            if (((IAddinElement)element).IsUsableAs<ICatSpec>(out ICatSpec spec) && CatalogConfiguration.IsFromAddinCatalog(new AvevaBlueprint(spec)) ||
                ((IAddinElement)element).IsUsableAs<IAddinDesignElement>(out IAddinDesignElement dElement) &&
                CatalogConfiguration.IsFromAddinCatalog(dElement.Blueprint))
            {
                try
                {
                    string description = GetDescriptionFor(element);
                    // Example: a part with empty or INVALID text hands over to its section-like
                    // owner. The recursion stops at the first owner with text, at an owner outside
                    // the add-in catalogue, or where no owner exists, which leaves the bar blank.
                    if (string.IsNullOrEmpty(description) || description.StartsWith("INVALID"))
                    {
                        ISectionLike parent = element.GetOwnerWithType<ISectionLike>(false);
                        if (parent is null)
                        {
                            statusBar.Text = "";
                            IsLatestStatusAddinDescription = true;
                        }
                        else
                            UpdateStatusDescription(parent);
                    }
                    else
                    {
                        statusBar.Text = description;
                        IsLatestStatusAddinDescription = true;
                    }
                }
                catch
                {
                    // A failure in this branch falls back to the owner in the same way as an empty
                    // description.
                    ISectionLike parent = element.GetOwnerWithType<ISectionLike>(false);
                    if (parent is null)
                    {
                        statusBar.Text = "";
                        IsLatestStatusAddinDescription = true;
                    }
                    else
                        UpdateStatusDescription(parent);
                }
            }
            else if (IsLatestStatusAddinDescription)
            {
                // Only text written by this class is cleared, so status messages from other code
                // stay visible.
                statusBar.Text = "";
                IsLatestStatusAddinDescription = false;
            }
        }
    }
}
