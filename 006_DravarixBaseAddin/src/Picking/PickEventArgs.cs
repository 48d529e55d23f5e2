/*
 * Event data for a pick: an element, a position and a line, each nullable and settable only by
 * subclasses.
 */
using System;
using Dravarix.Base.Addin.Elements;
using Dravarix.Base.Geometry;

namespace Dravarix.Base.Addin.Picking
{
	public class PickEventArgs : EventArgs
	{
		public IAddinElement? Item { get; protected set; }
		public IPosition? Position { get; protected set; }
		public IUnboundedLine? PickLine { get; protected set; }
	}
}
