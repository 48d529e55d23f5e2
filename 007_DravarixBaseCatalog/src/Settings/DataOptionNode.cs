/*
 * Option node that carries a data value of type T. Each constructor ends in the last one, which
 * creates a boolean setting with the given id, container and default (true unless stated), caption
 * content with an optional picture, and a requirement that all parents be allowed. The overload
 * taking a parent places the setting in the parent's container and then links the two nodes in
 * both directions.
 */
using System;
using System.Drawing;
using Dravarix.Base.Addin.Settings;

namespace Dravarix.Base.Catalog.Settings
{
    internal class DataOptionNode<T> : OptionNode
    {
        internal DataOptionNode(T data, string id, IOptionNode parent, string caption, Func<Bitmap> getPic = null, bool defaultValue = true)
            : this(data, id, parent.Container, caption, getPic, defaultValue)
        {
            AddParent(parent);
        }

        internal DataOptionNode(T data, string id, IDravarixSettingContainer container, string caption)
            : this(data, id, container, caption, null)
        {
        }
        
        internal DataOptionNode(T data, string id, IDravarixSettingContainer container, string caption, bool defaultValue)
            : this(data, id, container, caption, null, defaultValue)
        {
        }

        internal DataOptionNode(T data, string id, IDravarixSettingContainer container, string caption,
            Func<Bitmap> pictureFunc, bool defaultValue = true)
            : base(new BooleanDravarixSetting(id, container, defaultValue), 
                new CaptionOptionContent(caption, pictureFunc), true)
        {
            Data = data;
        }

        public T Data { get; }
    }
}
