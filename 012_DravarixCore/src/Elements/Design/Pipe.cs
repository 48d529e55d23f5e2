/*
 * Wraps a PIPE element with read-only access to its specification and temperature, and lets
 * callers append restraints beneath it.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Base.Catalog.Elements;
using Dravarix.Core.Elements.Catalogue;
using Dravarix.Core.Elements.Design.Steelwork;

using AvDbAttributeInstance = Aveva.Core.Database.DbAttributeInstance;
using AvDbElement = Aveva.Core.Database.DbElement;
using AvDbElementTypeInstance = Aveva.Core.Database.DbElementTypeInstance;

#region Code.Concept

#endregion

#region Code.Remarks

#endregion

#region Code.Description

#endregion

/// <summary>
///   Represents the AVEVA element <c>PIPE</c>.
/// </summary>
internal class Pipe : Element, IPipe
{
    public Pipe(AvDbElement element)
        : base(element, AvDbElementTypeInstance.PIPE) { }

    #region IPipe Members

    /// <summary>
    /// PSPE and TEMP are read from the database on every access, and neither has a setter here.
    /// </summary>
    public ISpecification PipeSpecification => this.DbElement.GetElement<ISpecification>(AvDbAttributeInstance.PSPE);

    public double Temperature => this.DbElement.GetDouble(AvDbAttributeInstance.TEMP);

    #endregion

    /// <summary>
    /// Appends a RESTRAINT as the pipe's last member and returns it as IRestraint.
    /// </summary>
    public IRestraint CreateRestraint() =>
        this.CreateAsLastMember<IRestraint>(AvDbElementTypeInstance.RESTRAINT);
}
