/*
 * Implements a designer component that caches element icons by key at a configurable image size.
 * GetImage currently answers every key with the placeholder image. LoadImage looks a key up in the
 * platform resource manager and falls back to the same placeholder, logging a warning.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Dravarix.Base.Addin;
using Dravarix.Base.Tools.Properties;
using Dravarix.Base.Utils.App;
using Point = System.Drawing.Point;
using Size = System.Drawing.Size;

namespace Dravarix.Base.Tools.WindowsForms
{
    public class ElementIconCache : Component
    {
        private readonly IContainer components;
        private readonly Dictionary<string, Image> Images;

        public ElementIconCache()
        {
            ImageSize = new Size(16, 16);
            Images = new Dictionary<string, Image>();
        }

        /// <summary>
        /// Adding the cache to the container ties its disposal to the container's.
        /// </summary>
        public ElementIconCache(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Matches the constructor value, so the designer does not serialise the default 16 by 16
        /// size.
        /// </summary>
        [DefaultValue(typeof(Size), "16; 16")]
        public Size ImageSize { get; set; }

        protected override void Dispose(bool disposing)
        {
            // Cached images are disposed and the cache is emptied only when disposing and
            // components is set.
            if (disposing && components != null)
            {
                components.Dispose();
                foreach (var image in Images.Values)
                {
                    image?.Dispose();
                }

                Images.Clear();
            }

            base.Dispose(disposing);
        }

        public Image GetImage(string key)
        {
            return Resources.NoImage;
        }

        private Image LoadImage(string key)
        {
            // Only a Bitmap counts as found; any other resource type under the key is treated as
            // missing.
            if (AddinConfiguration.PlatformResourceManager.GetObject(key) is Bitmap bitmap)
            {
                return bitmap;
            }
            
            DravarixLog.Warning($"Missing Picture: `{key}`");
            return Resources.NoImage;
        }
    }
}
