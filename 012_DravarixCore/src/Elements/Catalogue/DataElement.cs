/*
 * Exposes a DATA element's key, property type, property expressions, purpose, number, units and
 * real-use flag, each read directly from its attribute on every access.
 */
using Aveva.Core.Database;
using Aveva.Core.Database.Filters;
using Aveva.Core.Utilities.CollectionExtensions;
using Aveva.Core.Utilities.Utility;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;
using PMLNet;

namespace Dravarix.Core.Elements.Catalogue
{
    internal class DataElement : Element, IDataElement
    {
        public DataElement(DbElement element) : base(element, DbElementTypeInstance.DATA)
        {
            
        }

        public string Key => DbElement.GetString(DbAttributeInstance.DKEY);

        public string PropertyType => DbElement.GetString(DbAttributeInstance.PTYP);

        /// <summary>
        /// Each access builds a new ExpressionString from the current PPRO text, and
        /// DefaultProperty does the same with DPRO.
        /// </summary>
        public ExpressionString Property => new ExpressionString(DbElement.GetString(DbAttributeInstance.PPRO));

        public ExpressionString DefaultProperty => new ExpressionString(DbElement.GetString(DbAttributeInstance.DPRO));

        public string Purpose => DbElement.GetString(DbAttributeInstance.PURP);

        public int Number => DbElement.GetInteger(DbAttributeInstance.NUMB);

        public string Units => DbElement.GetString(DbAttributeInstance.PUNI);

        /// <summary>
        /// Any nonzero RUSE value counts as true, so 1 and -1 both give true and only 0 gives
        /// false.
        /// </summary>
        public bool UseAsReal => DbElement.GetInteger(DbAttributeInstance.RUSE) != 0;
        
       /// <summary>
       /// Purpose codes held as assembly-visible static strings.
       /// </summary>
       internal static string DesignParameterPurpose = "DESP";
       internal static string ParameterPurpose = "PARA";
    }
}
