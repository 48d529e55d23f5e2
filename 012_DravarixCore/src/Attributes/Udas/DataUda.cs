/*
 * Stores a versioned list of strings in one string UDA as 'version@item1@item2...', and reads it
 * back only when the stored version matches the one asked for.
 */
using System.Linq;
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Attributes.Udas
{
    internal class DataUda : StringUda, IDataUda
    {
        private const char Separator = '@';


        public DataUda(IAddinElement element, string name) : base(element, name)
        {
        }

        private string[] GetRaw()
        {
            return Get()?.Split(Separator) ?? new string[0];
        }

        public bool TryGet(string version, out string[] data)
        {
            var dataUdaValue = GetRaw();
            // The version plus at least one item are required. '2@a@b' read with version '2' gives
            // ['a','b'], while '2' alone or '3@a' returns false with an empty array.
            if (dataUdaValue.Length < 2 || dataUdaValue[0] != version)
            {
                data = new string[0];
                return false;
            }

            data = new string[dataUdaValue.Length - 1];
            for (var i = 1; i < dataUdaValue.Length; i++)
            {
                data[i - 1] = dataUdaValue[i];
            }

            return true;
        }

        /// <summary>
        /// Items must not contain '@', since reading splits on every separator and would return the
        /// parts as extra items. Calling this with no items writes only the version, which TryGet
        /// reports as false.
        /// </summary>
        public void Set(string version, params string[] data)
        {
            var allData = new string[data.Length + 1];
            allData[0] = version;
            for (var i = 0; i < data.Length; i++)
            {
                allData[i + 1] = data[i];
            }

            var value = string.Join(Separator.ToString(), allData.Select(o => o.ToString()).ToArray());

            base.Set(value);
        }
    }
}
