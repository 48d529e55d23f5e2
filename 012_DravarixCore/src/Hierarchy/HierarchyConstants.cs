/*
 * Fixed purpose and name words; the temporary extension is the temporary word prefixed with a
 * slash, giving "/TEMP".
 */
namespace Dravarix.Core.Hierarchy
{
    internal class HierarchyConstants
    {
        internal const string RevisionWord = "REVI";
        internal const string SteelworkWord = "STEE";

        internal const string TemporaryWord = "TEMP";
        internal const string TemporaryNameExtension = "/" + TemporaryWord;
    }
}
