/*
 * An element whose only added member is a read-only StatusCode.
 */
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Attributes;
using Dravarix.Core.Attributes.Udas;

namespace Dravarix.Core.Elements.Admin {
   public interface IStatusElement : IElement {
      StatusCode Code {
         get;
      }
   }
}
