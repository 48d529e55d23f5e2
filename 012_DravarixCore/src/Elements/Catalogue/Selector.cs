/*
 * Wraps a selector element. It reads the description, icon, question and maximum answer, reads and
 * writes the numeric and text answers directly on the database element, and can add child
 * selectors or specification components beneath itself.
 */
using Aveva.Core.Database;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements.Helper;
using Dravarix.Core.Utils;

namespace Dravarix.Core.Elements.Catalogue;

    internal class Selector : Element, ISelector
    {
        public Selector(DbElement element) : base(element, DbElementTypeInstance.SELEC)
        {
            
        }

        public string Description => DbElement.GetString(DbAttributeInstance.DESC);
        
        public string Icon => DbElement.GetString(DbAttributeInstance.ICON);

        public string Question => DbElement.GetString(DbAttributeInstance.QUES);

        public double Answer
        {
            get => DbElement.GetDouble(DbAttributeInstance.ANSW);
            // Writes go straight to ANSW with no check against MaxAnswer.
            set => DbElement.SetAttribute(DbAttributeInstance.ANSW, value);
        }

        public double MaxAnswer => DbElement.GetDouble(DbAttributeInstance.MAXA);

        public string TextAnswer
        {
            get => DbElement.GetString(DbAttributeInstance.TANS);
            set => DbElement.SetAttribute(DbAttributeInstance.TANS, value);
        }

        public ISelector CreateSelector(string name)
        {
            // The child is created as the last member first and named afterwards. The name is set
            // through IAddinElement, so the created object must implement that interface or the
            // cast throws.
            var selector =  this.CreateAsLastMember<ISelector>(DbElementTypeInstance.SELEC);
            ((IAddinElement)selector).Name = name;
            return selector;
        }

        public ISpecificationComponent CreateSpecificationComponent(string name)
        {
            // Follows the same create-then-name order as CreateSelector, for a SPCOMPONENT child.
            var component = this.CreateAsLastMember<ISpecificationComponent>(DbElementTypeInstance.SPCOMPONENT);
            ((IAddinElement)component).Name = name;
            return component;
        }
    }
