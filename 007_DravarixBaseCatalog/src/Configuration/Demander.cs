using System.Linq;
using System.Collections.Generic;

namespace Dravarix.Base.Catalog.Configuration
{
	/// <summary> Universal component </summary>
	public abstract class Demander : IDemander
	{
		private readonly HashSet<IRequirement> _requirements = new();

		protected Demander(string caption)
		{
			Caption = caption;
		}

		/// <summary> Deep copy </summary>
		protected Demander(Demander source)
		{
			Caption = source.Caption;
			_requirements = new HashSet<IRequirement>(source.Requirements);
		}

		public string Caption { get; }

		public IRequirement Require => this;

		public ICollection<IRequirement> Requirements => _requirements;

		public void Demand(IRequirable requirable)
		{
			_requirements.Add(requirable.Require);
		}

		public bool IsFulfilledBy(StateSet states)
		{
			// The empty set of requirements is fulfilled by universal truth.
			return _requirements.All(r => r.IsFulfilledBy(states));
		}
	}
}
