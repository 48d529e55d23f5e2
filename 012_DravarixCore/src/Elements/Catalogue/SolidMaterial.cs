/*
 * Wraps a SOLID database element as a catalogue material with an editable description and purpose.
 * It also finds a usual density by reaching down through the element's direct members.
 */
using Dravarix.Core.Utils;
using Aveva.Core.Database;
using System.Linq;

namespace Dravarix.Core.Elements.Catalogue
{
	internal class SolidMaterial : Element, ISolidMaterial
	{
		public SolidMaterial(DbElement element) : base(element, DbElementTypeInstance.SOLID)
		{
		}

		public string Description
		{
			get => DbElement.GetString(DbAttributeInstance.DESC);
			// Writes through SetAttribute, whereas Purpose writes through SetWordAttribute.
			set => DbElement.SetAttribute(DbAttributeInstance.DESC, value);
		}

		public string Purpose
		{
			get => DbElement.GetString(DbAttributeInstance.PURP);
			set => DbElement.SetWordAttribute(DbAttributeInstance.PURP, value);
		}

		/// <summary>
		/// Takes the first direct IDensityTable member, then the first direct ISpotDensity within
		/// it. If either is missing, the null-conditionals fall through to 0.
		/// </summary>
		public double UsualDensity => this.GetDirectMembersWithType<IDensityTable>()
			.FirstOrDefault()?.GetDirectMembersWithType<ISpotDensity>().FirstOrDefault()?.Density ?? 0;
	}
}
