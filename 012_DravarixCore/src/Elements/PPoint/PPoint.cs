/*
 * Reads one numbered point of an element through attributes qualified by the point number.
 * Assigning a new position moves the whole element rather than the point alone.
 */
using Aveva.Core.Database;
using Dravarix.Base.Geometry;
using System;

namespace Dravarix.Core.Elements.PPoint
{
	internal class PPoint : IPPoint
	{
		public PPoint(DbElement dbElement, int number)
		{
			DbElement = dbElement;
			Number = number;
			// The qualifier holds only the point number, so every qualified read addresses that
			// single point.
			Qualifier = new DbQualifier();
			Qualifier.Add(number);
		}

		public int Number { get; }
		protected DbElement DbElement { get; }
		protected DbQualifier Qualifier { get; }

		public IElement? Owner => AvevaElementFactory.GetOrNull(DbElement);
		public virtual IPosition Position
		{
			get => DbElement.GetWorldPosition(DbAttributeInstance.PPOS, Qualifier);
			set
			{
				if (value == null) throw new ArgumentNullException(nameof(value));

				var current = Position;
				// Assigning the current position writes nothing.
				if (current.Equals(value)) return;
				// For example, with the point at (0,0,0) and a target of (0,0,5), POS is offset 5
				// along the direction toward the target. The element therefore shifts by the same
				// vector that carries the point to the target.
				var direction = current.AsDirectionTo(value);
				var distance = current.Distance(value);
				DbElement.SetWorldPosition(DbAttributeInstance.POS, DbElement.GetWorldPosition(DbAttributeInstance.POS).Offset(direction, distance));
			}
		}

		public virtual IDirection Direction => DbElement.GetWorldDirection(DbAttributeInstance.PDIR, Qualifier);

		public string? ConnectionType => DbElement.GetString(DbAttributeInstance.PPCO, Qualifier);

		public double NominalDiameter => DbElement.GetDouble(DbAttributeInstance.PPBO, Qualifier);

		public double OutsideDiameter => DbElement.GetDouble(DbAttributeInstance.POD, Qualifier);
	}
}
