/*
 * A dimension point that refers to another element's p-point. It stores the referenced element in
 * DDNM, the point number in NPPT, a p-line name in PKEY and a proportional distance in PKDI.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Elements.Draft
{
    internal class PPointDimensionPoint : DimensionPoint, IPPointDimensionPoint
    {
        internal PPointDimensionPoint(DbElement element)
            : base(element, DbElementTypeInstance.DPPT) { }
                
        public IAddinElement Element
        {
            get => DbElement.GetElement<IAddinElement>(DbAttributeInstance.DDNM);
            set
            {
                // A null value resets DDNM to its default instead of storing a null reference.
                if (value == null)
                {
                    DbElement.SetAttributeDefault(DbAttributeInstance.DDNM);
                }
                else
                {
                    // The value is cast with "as", so an IAddinElement that is not also an
                    // IElement reaches SetAttribute as null.
                    DbElement.SetAttribute(DbAttributeInstance.DDNM, value as IElement);
                }
            }
        }

        public int PPointNumber
        {
            get => DbElement.GetInteger(DbAttributeInstance.NPPT);
            set => DbElement.SetAttribute(DbAttributeInstance.NPPT, value);
        }

        public string PLineName
        {
            get => DbElement.GetString(DbAttributeInstance.PKEY);
            // The name is written with SetWordAttribute but read back with GetString.
            set => DbElement.SetWordAttribute(DbAttributeInstance.PKEY, value);
        }

        public double ProportionalDistance
        {
            get => DbElement.GetDouble(DbAttributeInstance.PKDI);
            set => DbElement.SetAttribute(DbAttributeInstance.PKDI, value);
        }
    }
}
