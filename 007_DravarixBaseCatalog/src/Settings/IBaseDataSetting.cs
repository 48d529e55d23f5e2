/*
 * A base data entry with an id, a name, ordered details and a picture function, linked to a normal
 * and a special option node, plus an allowed flag.
 */
using System;
using System.Drawing;

namespace Dravarix.Base.Catalog.Settings
{
    public interface IBaseDataSetting
    {
        string DravarixId { get; }

        string Name { get; }

        IBaseDataDetails[] OrderedDetails { get; }

        Func<Bitmap> PictureFunc { get; }

        IOptionNode Setting { get; set; }

        IOptionNode SpecialSetting { get; set; }

        bool IsAllowed { get; }
    }
}
