/*
 * Declares an element that creates team elements by name; CreateTeam is its only declared member
 * beyond the inherited add-in element and equality interfaces.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Admin;
using Dravarix.Core.Elements.Helper;
using System;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Admin
{
	public interface ITeamWorld : IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		ITeamElement CreateTeam(string name);
	}
}
