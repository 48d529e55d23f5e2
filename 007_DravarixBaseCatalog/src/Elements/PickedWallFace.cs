/*
 * Pairs a wall face with a picked position. Both are checked for null on construction and neither
 * can change afterwards.
 */
using System;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils;

namespace Dravarix.Base.Catalog.Elements
{
	public class PickedWallFace
	{
		public PickedWallFace(IWallFace face, IPosition position)
		{
			Face = face ?? throw new ArgumentNullException(nameof (face));
			Position = position ?? throw new ArgumentNullException(nameof (position));
		}

		public IWallFace Face { get; }

		public IPosition Position { get; }
	}
}
