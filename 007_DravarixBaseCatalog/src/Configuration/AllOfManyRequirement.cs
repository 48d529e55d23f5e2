#region Using

using System.Linq;

#endregion

namespace Dravarix.Base.Catalog.Configuration
{
	/// <summary>
	/// Requirement that checks through several other requirements via
	/// boolean AND.
	/// </summary>
	public class AllOfManyRequirement : AbstractMultiRequirement
	{
		#region Public Constructor(s)

		/// <summary>
		/// Constructor that takes several other <see cref="IRequirable"/> objs.
		/// </summary>
		/// <param name="requirables">
		/// Set of <see cref="IRequirable"/> objs that can check against a
		/// <see cref="StateSet"/> object for fulfillment.
		/// </param>
		public AllOfManyRequirement(params IRequirable[] requirables)
			: base("Require (" +
			       string.Join(" and ",
			                   requirables.Select(r => r.ToString()).ToArray()) +
			       ")", requirables)
		{
		}

		/// <summary>
		/// Constructor that takes a caption and several other
		/// <see cref="IRequirable"/> objs.
		/// </summary>
		/// <param name="caption">
		/// The caption (description).
		/// </param>
		/// <param name="requirables">
		/// Set of <see cref="IRequirable"/> objs that can check against a
		/// <see cref="StateSet"/> object for fulfillment.
		/// </param>
		public AllOfManyRequirement(string caption, params IRequirable[] requirables)
			: base(caption, requirables)
		{
		}

		#endregion

		#region Public Method(s)

		/// <summary>
		/// Indicates if given set of <see cref="State"/> items fulfill the
		/// conditions stored in this requirement.
		/// </summary>
		/// <param name="states">
		/// A <see cref="StateSet"/> aggregate root containing the various
		/// <see cref="State"/> items to be checked against.
		/// </param>
		/// <returns>
		/// <b>true</b> if every sub-<see cref="IRequirement"/> is fulfilled by
		/// the <see cref="State"/> items, otherwise <b>false</b>.
		/// </returns>
		public override bool IsFulfilledBy(StateSet states)
		{
			return Requirements.All(r => r.IsFulfilledBy(states));
		}

		#endregion
	}
}
