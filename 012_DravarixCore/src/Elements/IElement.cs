/*
 * Wraps an Aveva DbElement with identity data (full name, reference number, database file and
 * number, type), settable lock flags, owner, first-member and sibling navigation, an attribute
 * store, and helpers that create a sibling after this element, append a member and finish
 * creation.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements {
   public interface IElement : IAddinContainerElement {
      Aveva.Core.Database.DbElement DbElement { get; }

      string FullName { get; }

      int[] RefNo { get; }

      string RefNoString { get; }

      string DatabaseFile { get; }

      int DatabaseNumber { get; }

      string AvevaType { get; }

      string IconType { get; }

      bool Locked { get; set; }

      bool DeepLocked { get; set; }

      IElement Owner { get; }

      IElement FirstMemberOrNull { get; }

      IElement PreviousOrNull { get; }

      IElement NextOrNull { get; }
      
      IAttributeStore Attributes { get; }

      T CreateSameAfter<T>() where T : class, IElement;

      void IncludeAfterLastMember(IElement element);

      void FinishCreation();
   }
}
