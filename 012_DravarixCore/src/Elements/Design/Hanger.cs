/*
 * Wraps a HANGER element whose head and tail end points are built once in the constructor and
 * differ only in which outside-diameter attribute they read. Scalar properties map one-to-one onto
 * AVEVA attributes. New members are appended at the end of the hanger's member list, either with a
 * fixed type or, in CreateFor, with a type derived from a catalogue spec that is then stored on
 * the new member.
 */
using System;
using System.Linq;
using System.Collections.Generic;
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Elements.PPoint;

using AvDbAttribute = Aveva.Core.Database.DbAttribute;
using AvDbAttributeInstance = Aveva.Core.Database.DbAttributeInstance;
using AvDbElement = Aveva.Core.Database.DbElement;
using AvDbElementType = Aveva.Core.Database.DbElementType;
using AvDbElementTypeInstance = Aveva.Core.Database.DbElementTypeInstance;

#region Code.Concept

#endregion

#region Code.Remarks

#endregion

#region Code.Description

#endregion

/// <summary>
///   Represents AVEVA element <c>HANGER</c>.
/// </summary>
internal class Hanger : Element, IHanger
{
    public Hanger(AvDbElement element)
        : base(element, AvDbElementTypeInstance.HANGER)
    {
        // Head and Tail wrap the same database element as the hanger; only the nested subclasses
        // decide which diameter attribute applies.
        this.Head = new HeadEndPoint(element);
        this.Tail = new TailEndPoint(element);
    }

    private class HeadEndPoint : HeadEndPointBase
    {
        public HeadEndPoint(AvDbElement element)
            : base(element) { }

        /// <summary>
        /// The head end reads HHOD as its outside diameter, while TailEndPoint below reads HTOD.
        /// </summary>
        protected override AvDbAttribute OutsideDiameterAttribute =>
            AvDbAttributeInstance.HHOD;
    }

    private class TailEndPoint : TailEndPointBase
    {
        public TailEndPoint(AvDbElement element)
            : base(element) { }

        protected override AvDbAttribute OutsideDiameterAttribute =>
            AvDbAttributeInstance.HTOD;
    }

    #region IHanger Members

    public IEndPoint Head { get; }
    public IEndPoint Tail { get; }

    public ISpecification Specification
    {
        get => this.DbElement.GetElement<ISpecification>(AvDbAttributeInstance.HSPE);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.HSPE, value);
    }

    public ICatSpec HeadRodCatSpec
    {
        get => this.DbElement.GetElement<ICatSpec>(AvDbAttributeInstance.HSRO);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.HSRO, value);
    }

    public string Purpose
    {
        get => this.DbElement.GetString(AvDbAttributeInstance.PURP);
        // Stores at most the first four characters in upper case, so "support" becomes "SUPP" and
        // "ab" becomes "AB"; a null value throws NullReferenceException at value.Length.
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.PURP, value.Substring(0, Math.Min(4, value.Length)).ToUpper());
    }

    public IElement HeadReference
    {
        get => this.DbElement.GetElement<IElement>(AvDbAttributeInstance.HREF);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.HREF, value);
    }

    public bool LogicalHeadFlag
    {
        get => this.DbElement.GetBool(AvDbAttributeInstance.LHEA);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.LHEA, value);
    }

    public bool LogicalTailFlag
    {
        get => this.DbElement.GetBool(AvDbAttributeInstance.LTAI);
        set => this.DbElement.SetAttribute(AvDbAttributeInstance.LTAI, value);
    }

    #endregion

    /// <summary>
    /// Cast is lazy, so a member that is not an IHangerMember throws InvalidCastException only when
    /// enumeration reaches it.
    /// </summary>
    public new IEnumerable<IHangerMember> Members => base.Members.Cast<IHangerMember>();

    public IPipeClamp CreatePipeClamp() =>
        this.CreateAsLastMember<IPipeClamp>(AvDbElementTypeInstance.PCLAMP);

    public IHangerElement CreateHangerElement() =>
        this.CreateAsLastMember<IHangerElement>(AvDbElementTypeInstance.HELEMENT);

    public ISteelClamp CreateSteelClamp() =>
        this.CreateAsLastMember<ISteelClamp>(AvDbElementTypeInstance.SCLAMP);

    public IHangerMember CreateFor(ICatSpec catSpec)
    {
        if (catSpec == null)
        {
            throw new ArgumentNullException(nameof(catSpec));
        }

        // GenericTypeOrEmpty is mapped to an AVEVA element type, so the type of the created member
        // follows the catalogue spec rather than the caller.
        var type = catSpec.GenericTypeOrEmpty.GetAvevaElementTypeFor();
        var element = this.CreateAsLastMember<IHangerMember>(type);

        ((ICatalogueDefinedElement) element).CatSpec = catSpec;

        return element;
    }
}
