/*
 * Reads and writes one real-valued UDA, reporting the attribute's default state as 'not set'
 * through IsSet and the fallback getters.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal class DoubleUda : AbstractUda, IDoubleUda
    {
        public DoubleUda(IAddinElement element, string name) : base(element, name)
        {
        }
        
        public double Get()
        {
            return Attribute.DoubleValue;
        }
        
        public double GetOrZero()
        {
            // Returns 0 whenever the attribute reports its default value, whatever number that
            // default holds; GetOrNaN does the same with NaN.
            return Attribute.HasDefaultValue() ? 0 : Get();
        }

        public double GetOrNaN()
        {
            return Attribute.HasDefaultValue() ? double.NaN : Get();
        }

        public void Set(double value)
        {
            Attribute.DoubleValue = value;
        }

        public bool IsSet()
        {
            return !Attribute.HasDefaultValue();
        }
    }
}
