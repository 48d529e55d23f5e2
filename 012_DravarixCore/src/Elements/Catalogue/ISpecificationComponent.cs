/*
 * Declares an ICatSpec element with a settable double Answer, a settable string TextAnswer and a
 * read-only Icon, the same trio ISelector declares.
 */
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using static Dravarix.Core.App.Addin;

namespace Dravarix.Core.Elements.Catalogue
{
	public interface ISpecificationComponent : ICatSpec, IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		double Answer { get; set; }

		string TextAnswer { get; set; }

		string Icon { get; }
	}
}
