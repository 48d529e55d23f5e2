/*
 * Base for elements placed by a world position and orientation, which are held in the POS and ORI
 * attributes of the wrapped database element. It can also tie this element's position or
 * orientation to another element. It does so by parsing an expression naming that element's
 * reference number and installing the result as an enabled rule on the matching attribute.
 */
using Aveva.Core.Database;
using Aveva.Core.Utilities.Messaging;
using Dravarix.Base.Geometry;
using Dravarix.Base.Utils.App;

namespace Dravarix.Core.Elements.Helper
{
    internal abstract class OrientedElement : Element, IOrientedElement
    {
        protected OrientedElement(DbElement element, DbElementType expectedType) :
            base(element, expectedType)
        {
        }

        protected OrientedElement(string name, DbElementType expectedType) :
            base(name, expectedType)
        {
        }

        /// <summary>
        /// Subclasses may override this; the base converts POS to and from world coordinates.
        /// </summary>
        public virtual IPosition Position
        {
            get => DbElement.GetWorldPosition(DbAttributeInstance.POS);
            set => DbElement.SetWorldPosition(DbAttributeInstance.POS, value);
        }

        public virtual IOrientation Orientation
        {
            get => DbElement.GetWorldOrientation(DbAttributeInstance.ORI);
            set => DbElement.SetWorldOrientation(DbAttributeInstance.ORI, value);
        }

        public void AddPositionRule(IOrientedElement seniorOrientedElement)
        {
            // The senior element is cast to IElement only to get its reference number for the
            // expression text. If parsing fails, the message is logged and no rule is set, so the
            // caller gets no exception.
            if (!DbExpression.Parse($"Position of {((IElement) seniorOrientedElement).RefNoString}",
                    out var exp, out var message))
            {
                DravarixLog.Error(message.MessageText());
                return;
            }

            var rule = DbRule.CreateDbRule(exp, DbRuleStatus.Enable,
                DbExpressionType.PositionOfOtherItem);
            DbElement.SetRule(DbAttributeInstance.POS, rule);
        }

        /// <summary>
        /// Follows the same steps as AddPositionRule, but puts the rule on ORI with the orientation
        /// expression type.
        /// </summary>
        public void AddOrientationRule(IOrientedElement seniorOrientedElement)
        {
            if (!DbExpression.Parse($"Orientation of {((IElement) seniorOrientedElement).RefNoString}",
                    out var exp, out var message))
            {
                DravarixLog.Error(message.MessageText());
                return;
            }

            var rule = DbRule.CreateDbRule(exp, DbRuleStatus.Enable,
                DbExpressionType.OrientationOfOtherItem);
            DbElement.SetRule(DbAttributeInstance.ORI, rule);
        }
    }
}
