using System.Linq;
using Dravarix.Base.Utils.App;
using Dravarix.Base.Utils.Registration.Base;

namespace Dravarix.Base.Utils.Registration
{
    /// <summary>
    /// class to map something to a unique(!!) key
    ///
    /// for example:
    /// Mapper<string, FileInfo>
    /// =>
    /// file extenstion registry: "*.cs" -> CSharpFile, "*.java" -> JavaFile, ...
    /// </summary>
    public class Mapper<TU, T>: BaseRegistry<TU, T> where TU: class where T: class
    {
        public void Register(TU index, T item)
        {
            if (index == null)
            {
                DravarixLog.Error($"Index of item {item} is null.");
                return;
            }
            if (Dictionary.Keys.Contains(index))
            {
                DravarixLog.Error($"Index {index} of item {item} already added.");
                return;
            }
            Dictionary.Add(index, item);
            if (!Items.Contains(item))
            {
                Items.Add(item);
            }
        }
        
        protected override bool IsValid(TU index)
        {
            return index != null;
        }
    }
}
