/*
 * A selectable type with a caption, a preview image factory, editable parameters and the parts it
 * offers.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Dravarix.Dralavik.Constructor.SingleParts
{
	public interface IDralavikType
	{
		string Caption { get; }
		ICollection<IParameter> Parameters { get; }
		IEnumerable<IDralavikPart> Parts { get; }
		System.Func<Image> GetPic { get; }
		bool Selectable { get; set; }
	}
}
