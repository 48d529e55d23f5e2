/*
 * Wraps a UDA definition element, and each property maps one-to-one onto a database attribute with
 * nothing cached. Every getter reads the element and every setter writes it immediately. The two
 * type lists are read as string arrays but written back as one space-separated string.
 */
using Aveva.Core.Database;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Dravarix.Core.Elements.Lexicon
{
	internal class UdaElement : Element, IUdaElement
	{
		public UdaElement(DbElement element) : base(element, DbElementTypeInstance.UDA)
		{
		}

		public string? Description
		{
			get => DbElement.GetString(DbAttributeInstance.DESC);
			set => DbElement.SetAttribute(DbAttributeInstance.DESC, value);
		}

		public int AbbreviationLength
		{
			get => DbElement.GetInteger(DbAttributeInstance.ABLE);
			set => DbElement.SetAttribute(DbAttributeInstance.ABLE, value);
		}

		public string? UdaType
		{
			get => DbElement.GetString(DbAttributeInstance.UTYP);
			// UTYP is written through the word-attribute setter rather than the plain string
			// setter used by the other properties.
			set => DbElement.SetWordAttribute(DbAttributeInstance.UTYP, value);
		}

		public int UdaLength
		{
			get => DbElement.GetInteger(DbAttributeInstance.ULEN);
			set => DbElement.SetAttribute(DbAttributeInstance.ULEN, value);
		}
		public string? ReporterText
		{
			get => DbElement.GetString(DbAttributeInstance.RPTX);
			set => DbElement.SetAttribute(DbAttributeInstance.RPTX, value);
		}
		public ReadOnlyCollection<string> ElementTypes
		{
			// Returns a read-only copy, so changing the list means assigning a whole new sequence.
			get => DbElement.GetAsStringArray(DbAttributeInstance.ELEL).ToList().AsReadOnly();
			set
			{
				// A null assignment throws from ToArray before anything is written.
				var values = value.ToArray();
				// For example, assigning PIPE and BRAN stores the single value "PIPE BRAN" in
				// ELEL.
				var seperatedValues = string.Join(" ", values);
				DbElement.SetAttribute(DbAttributeInstance.ELEL, seperatedValues);
			}
		}
		public ReadOnlyCollection<string> ReferredTypes
		{
			get => DbElement.GetAsStringArray(DbAttributeInstance.REFL).ToList().AsReadOnly();
			set
			{
				var values = value.ToArray();
				// Uses the same space-joined form as ElementTypes, but writes it to REFL.
				var seperatedValues = string.Join(" ", values);
				DbElement.SetAttribute(DbAttributeInstance.REFL, seperatedValues);
			}
		}
		public string? UserDefinedName
		{
			get => DbElement.GetString(DbAttributeInstance.UDNA);
			set => DbElement.SetAttribute(DbAttributeInstance.UDNA, value);
		}

		public bool Hidden
		{
			get => DbElement.GetBool(DbAttributeInstance.UHIDE);
			set => DbElement.SetAttribute(DbAttributeInstance.UHIDE, value);
		}

		public bool PseudoAttribute
		{
			get => DbElement.GetBool(DbAttributeInstance.UPSEUD);
			set => DbElement.SetAttribute(DbAttributeInstance.UPSEUD, value);
		}
	}

}
