/*
 * Creates typed Uda accessors for an IAddinElement, ranging from single or multiple element
 * references of class type T to double, integer, string, data and double-array values. One double
 * of an array is reached either by element and index or from an existing array Uda.
 */
using Dravarix.Base.Addin.Elements;

namespace Dravarix.Core.Attributes.Udas {
   public interface IUdaFactory {
      IElementUda<T> GetElementUda<T>(IAddinElement element, bool asVoidUda=false) where T: class, IAddinElement;

      IElementsUda<T> GetElementsUda<T>(IAddinElement element, bool asVoidUda = false) where T : class, IAddinElement;

      IDoubleUda GetDoubleUda(IAddinElement element);

      IIntegerUda GetIntegerUda(IAddinElement element);

      IStringUda GetStringUda(IAddinElement element);

      IDataUda GetDataUda(IAddinElement element);

      IDoubleArrayUda GetDoubleArrayUda(IAddinElement element);

      IDoubleUda GetDoubleOfArrayUda(IAddinElement element, int index);

      IDoubleUda GetDoubleOfArrayUda(IDoubleArrayUda arrayUda, int index);
   }
}
