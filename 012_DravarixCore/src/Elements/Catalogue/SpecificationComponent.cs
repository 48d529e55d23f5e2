/*
 * Wraps a specification component, exposing its numeric and text answers and its icon.
 */
using Aveva.Core.Database;
using Dravarix.Core.Attributes;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Geometry;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class SpecificationComponent : SpcoLikeCatSpec, ISpecificationComponent
    {
        public SpecificationComponent(DbElement element) : base(element, DbElementTypeInstance.SPCOMPONENT)
        {
        }

        public double Answer
        {
            // Numeric answer, held in ANSW, next to the text answer in TANS.
            get => DbElement.GetDouble(DbAttributeInstance.ANSW);
            set => DbElement.SetAttribute(DbAttributeInstance.ANSW, value);
        }

        public string TextAnswer
        {
            get => DbElement.GetString(DbAttributeInstance.TANS);
            set=> DbElement.SetAttribute(DbAttributeInstance.TANS, value);
        }

        /// <summary>
        /// Read-only, unlike the two answers.
        /// </summary>
        public string Icon => DbElement.GetString(DbAttributeInstance.ICON);
    }
}
