/*
 * Exposes a font file's system character set and style, whether it is user defined, its regular
 * and bold file names, and its angle.
 */
using Dravarix.Core.Attributes;

namespace Dravarix.Core.Elements.Admin {
   public interface IFontFile : IFontElement {
      SystemFontCharacterSet SystemFontType { get; }

      SystemFontCharacterStyle SystemFontStyle { get; }

      bool IsUserDefined { get; }

      string UserFontFileName { get; }

      string UserBoldFontFileName { get; }

      double Angle { get; }

      int Index { get; }
   }
}
