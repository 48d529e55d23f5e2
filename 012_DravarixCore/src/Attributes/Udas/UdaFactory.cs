namespace Dravarix.Core.Attributes.Udas
{
    /// <summary>
    /// Factory class for creating custom UDAs (User Defined Attributes).
    /// </summary>
    public sealed class UdaFactory : IUdaFactory
    {
        /// <summary>
        /// Creates a new instance of a UDA factory using the provided UDA code.
        /// </summary>
        /// <param name="udaCode">The UDA code for the custom UDA type.</param>
        /// <returns>Returns an instance of the IUdaFactory.</returns>
        public static IUdaFactory Create(string udaCode) => new UdaFactory(udaCode);

        /// <summary>
        /// Creates a new instance of a UDA factory using the provided UDA definition.
        /// </summary>
        /// <param name="udaDefinition">The UDA definition representing the custom UDA.</param>
        /// <returns>Returns an instance of the IUdaFactory.</returns>
        public static IUdaFactory Create(IUdaDefinition udaDefinition) => new UdaFactory(udaDefinition.Code);

        private readonly string _udaName;

        private UdaFactory(string udaName)
        {
            _udaName = udaName;
        }

        public IElementUda<T> GetElementUda<T>(Dravarix.Base.Addin.Elements.IAddinElement element, bool asVoidUda = false) where T : class, Dravarix.Base.Addin.Elements.IAddinElement
        {
            return asVoidUda ? new ElementVoidUda<T>(_udaName) : (IElementUda<T>)new ElementUda<T>(element, _udaName);
        }

        public IElementsUda<T> GetElementsUda<T>(Dravarix.Base.Addin.Elements.IAddinElement element, bool asVoidUda = false) where T : class, Dravarix.Base.Addin.Elements.IAddinElement
        {
            return asVoidUda ? new ElementsVoidUda<T>(_udaName) : (IElementsUda<T>)new ElementsUda<T>(element, _udaName);
        }

        public IDoubleUda GetDoubleUda(Dravarix.Base.Addin.Elements.IAddinElement element)
        {
            return new DoubleUda(element, _udaName);
        }

        public IIntegerUda GetIntegerUda(Dravarix.Base.Addin.Elements.IAddinElement element)
        {
            return new IntegerUda(element, _udaName);
        }

        public IStringUda GetStringUda(Dravarix.Base.Addin.Elements.IAddinElement element)
        {
            return new StringUda(element, _udaName);
        }

        public IDataUda GetDataUda(Dravarix.Base.Addin.Elements.IAddinElement element)
        {
            return new DataUda(element, _udaName);
        }

        public IDoubleArrayUda GetDoubleArrayUda(Dravarix.Base.Addin.Elements.IAddinElement element)
        {
            return new DoubleArrayUda(element, _udaName);
        }

        public IDoubleUda GetDoubleOfArrayUda(Dravarix.Base.Addin.Elements.IAddinElement element, int index)
        {
            return new DoubleOfArrayUda(element, _udaName, index);
        }

        public IDoubleUda GetDoubleOfArrayUda(IDoubleArrayUda arrayUda, int index)
        {
            return new DoubleOfArrayUda(arrayUda, index);
        }
    }
}
