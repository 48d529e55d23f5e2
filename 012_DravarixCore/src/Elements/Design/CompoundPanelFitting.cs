namespace Dravarix.Core.Elements.Design
{
    using Dravarix.Base.Utils.App;
    using System.Collections.Generic;
    using System.Linq;
    using Dravarix.Core.Elements.PPoint;

    /// <summary>
    /// <para>A compound panel fitting is an <see cref="Element"/> which has finished member elements with <see cref="Aveva.Core.Database.DbElementTypeInstance.BASE"/>.
    /// It differs in this from <see cref="CompoundFitting"/>, because compound fittings have <see cref="Aveva.Core.Database.DbElementTypeInstance.SBFITTING"/> instead of base elements.
    /// It is a compound fitting type in which all subfittings are planar elements,
    /// the Compounding subsystem being used to unify them into a single panel.</para>
    /// <para>In AVEVA Everything the interface generates some compounding backbones automatically with element type <see cref="Aveva.Core.Database.DbElementTypeInstance.CMBONE"/>.
    /// The backbone is angular in shape and distributes the compound fitting forces on connecting pipes.
    /// These backbones can be ignored, if not wanted.</para>
    /// <para>As for all other other compound fitting the subfittings have attributes from element type <see cref="Helper.ISubfittingLike"/>.</para>
    /// </summary>
    internal class CompoundPanelFitting :
        Helper.CatalogueDefinedElement,
        Helper.ICompoundFittingLike
    {
        #region Constructors

        public CompoundPanelFitting(Aveva.Core.Database.DbElement element) : base(element, Aveva.Core.Database.DbElementTypeInstance.CMPFITTING) { }

        #endregion // Constructors

        #region ICompoundFittingLike Impl

        IEnumerable<Helper.ISubfittingLike> Helper.ICompoundFittingLike.Members => this.Members.Cast<Helper.ISubfittingLike>();

        public Helper.ISubfittingLike AddSubfitting(IPPoint ppoint = null, double mainOffset = 0, double altOffset = 0, double betaAngle = 0)
        {

            DravarixLog.Debug("Warning: Subfitting-Creation on Compound Panel Fittings untested, yet.");
            
            var result = (Helper.ISubfittingLike)this.CreateAsLastMember<ISubfitting>(Aveva.Core.Database.DbElementTypeInstance.SBFITTING);

            result.Arrive = ppoint;
            result.MainOffset = mainOffset;
            result.AltOffset = altOffset;
            result.BetaAngle = betaAngle;

            return result;
        }
        #endregion // ICompoundFittingLike Impl

    }
}
