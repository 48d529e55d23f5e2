/*
 * Reads and writes the legacy data UDA, whose string value is laid out as
 * 'code@version@item1@...'. The UDA wrapper comes from a factory built once, when the class is
 * first used, from OutdatedUdas.Instance.Data.
 */
using System.Linq;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes.Udas.Definitions;
using Dravarix.Core.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    public static class OldDataUda
    {
        private const char Separator = '@';

        private static IUdaFactory DataUdaFactory { get; } = 
            UdaFactory.Create(OutdatedUdas.Instance.Data);

        private static IStringUda RawDataUda(IAddinElement element)
        {
            return DataUdaFactory.GetStringUda(element);
        }

        public static string[] GetRaw(IAddinElement element)
        {
            return RawDataUda(element).Get()?.Split(Separator) ?? new string[0];
        }

        public static bool TryGet(IAddinElement element, string code, string version, out string[] data)
        {
            var dataUdaValue = GetRaw(element);
            // Both code and version must match, but unlike DataUda no item is required. 'X@1' read
            // with code 'X' and version '1' returns true with an empty array, while 'X@1@a@b'
            // gives ['a','b'].
            if (dataUdaValue.Length < 2 || dataUdaValue[0] != code || dataUdaValue[1] != version)
            {
                data = new string[0];
                return false;
            }

            data = new string[dataUdaValue.Length - 2];
            for (var i = 2; i < dataUdaValue.Length; i++)
            {
                data[i - 2] = dataUdaValue[i];
            }

            return true;
        }

        /// <summary>
        /// Takes an IElement while the readers take IAddinElement. Items must not contain '@', or
        /// they are read back split apart.
        /// </summary>
        public static void Set(IElement element, string code, string version, params string[] data)
        {
            var allData = new string[data.Length + 2];
            allData[0] = code;
            allData[1] = version;
            for (var i = 0; i < data.Length; i++)
            {
                allData[i + 2] = data[i];
            }

            var value = string.Join(Separator.ToString(), allData.Select(o => o.ToString()).ToArray());

            RawDataUda(element).Set(value);
        }
    }
}
