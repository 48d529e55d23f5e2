namespace Dravarix.Core.Elements.Design
{
    using System.Collections.Generic;
    using System.Linq;
    using Dravarix.Core.Elements.PPoint;

    /// <summary>
    /// <para>Represents a compound fitting is a fitting type that comprises any number of main fittings placed around and connected to a
    /// unifying subfitting system. A special subfitting attachment is used to create connection between a main fitting and a compound fitting
    /// main subfitting system. This attachment allows the main fitting to be located anywhere around the subfitting system.
    /// Small bore connections can also be made to the compound fitting system</para>
    /// <para>A compound fitting defines its AttachmentPoints with attribute <see cref="Aveva.Core.Database.DbElementTypeInstance.SBFITTING"/>,
    /// which makes the subfittings have to be addressed by this type.
    /// It has also many similarities to class <see cref="CompoundPanelFitting"/>, but the later needs <see cref="Aveva.Core.Database.DbElementTypeInstance.BASE"/> as sub fitting type.</para>
    /// </summary>
    internal class CompoundFitting :
        Fitting,
        Helper.ICompoundFittingLike
    {
        public CompoundFitting(Aveva.Core.Database.DbElement element) : base(element, Aveva.Core.Database.DbElementTypeInstance.CMFITTING) { }

        IEnumerable<Helper.ISubfittingLike> Helper.ICompoundFittingLike.Members => this.Members.Cast<Helper.ISubfittingLike>();

        public Helper.ISubfittingLike AddSubfitting(IPPoint ppoint = null, double mainOffset = 0, double altOffset = 0, double betaAngle = 0)
        {
            var result = (Helper.ISubfittingLike)this.CreateAsLastMember<ISubfitting>(Aveva.Core.Database.DbElementTypeInstance.SBFITTING);

            result.Arrive = ppoint;
            result.MainOffset = mainOffset;
            result.AltOffset = altOffset;
            result.BetaAngle = betaAngle;

            return result;
        }
    }
}
