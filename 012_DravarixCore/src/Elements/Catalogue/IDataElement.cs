/*
 * Declares a read-only data element with a key, property type, purpose, integer number, units and
 * a UseAsReal flag. Property and DefaultProperty are ExpressionString values, while the other text
 * members are plain strings.
 */
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using static Dravarix.Core.App.Addin;
using Arrays = System.Array;

namespace Dravarix.Core.Elements.Catalogue
{
	public interface IDataElement : IElement, Dravarix.Base.Addin.Elements.IAddinContainerElement, Dravarix.Base.Addin.Elements.IAddinElement, IEquatable<Dravarix.Base.Addin.Elements.IAddinElement>
	{
		string Key { get; }

		string PropertyType { get; }

		ExpressionString Property { get; }

		ExpressionString DefaultProperty { get; }

		string Purpose { get; }

		int Number { get; }

		string Units { get; }

		bool UseAsReal { get; }
	}
}
