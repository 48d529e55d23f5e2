using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Design;
using System.Linq;
namespace Dravarix.Core.Elements.Helper
{
	public static class PipingElementExtensions
	{
		/// <summary>Checks if the given element is part of a tray.</summary>
		public static bool IsTray(this IBranchMember branchMember) => IsTray(branchMember as IElement);

		/// <summary>Checks if the given element is part of a tray.</summary>
		public static bool IsTray(this IBranch branch) => IsTray(branch as IElement);

		/// <summary>Checks if the given element is part of a tray.</summary>
		public static bool IsTray(this IPipe pipe) => IsTray(pipe as IElement);

		private static bool IsTray(IElement? element)
		{
			if (!element.IsUsable())
				return false;

			var specification = ElementExtensions.GetOwnerWithType<IPipe>(element!, true)?.PipeSpecification;
			if (!specification.IsUsable())
				return false;
			if (specification!.Purpose == "TRAY")
				return true;
			return specification.GetDirectMembersWithType<IText>().Any(text => text.SText.ToUpperInvariant() == "TRAY");
		}
	}
}
