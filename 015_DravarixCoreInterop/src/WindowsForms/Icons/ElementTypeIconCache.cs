/*
 * Supplies fixed-size images for element types. Each image is loaded from resource sets on first
 * request and then cached by key. GetImageFor and GetImageKeyFor try the same order: the element's
 * IconType, then its AvevaType, then DefaultImageKey. So a key returned by one always maps to the
 * image returned by the other. Every lookup goes through TryGetImage, which fills the shared
 * Images dictionary through LoadImage. LoadImage tries the primary set with ResourcePrefix, then
 * the fallback set with the bare key. Resources are loaded only at runtime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Dravarix.Base.Addin.Elements;
using Dravarix.Core.Elements;
using Dravarix.Core.PmlNet.Reflection;

namespace Dravarix.Core.Interop.WindowsForms.Icons
{
    public class ElementTypeIconCache : Component
    {
        public const string DefaultImageKey = "DEFAULT";

        private readonly IContainer components = null;
        /// <summary>
        /// Misses are cached as well as hits: a key whose lookup failed is stored with a null
        /// image, so later calls skip the resource search.
        /// </summary>
        private readonly Dictionary<string, Image> Images;
        private readonly AvevaResourceManager Resources;

        /// <summary>
        /// Every image handed out is scaled to this size when first loaded; changing it afterwards
        /// does not rescale images already cached.
        /// </summary>
        [DefaultValue(typeof(Size), "16; 16")]
        public Size ImageSize { get; set; }
        private const string ResourcePrefix = "ID_";
        private const string PrimaryResourceSet = "AvevaSharedIcons";
        private const string FallbackResourceSet = "Shared";

        public ElementTypeIconCache()
        {
            ImageSize = new Size(16, 16);
            Images = new Dictionary<string, Image>();
            // In the designer UsageMode is DesignTime, so no resource manager is created and
            // resource sets are read only in the running host.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                Resources = AvevaDependencyResolver.GetResourceManager();
                Resources.LoadResourceFile(PrimaryResourceSet);
                Resources.LoadResourceFile(FallbackResourceSet);
            }
            else
            {
                Resources = null;
            }
        }

        public ElementTypeIconCache(IContainer container) : this()
        {
            container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                foreach (Image image in Images.Values)
                    image?.Dispose();

                Images.Clear();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Addin elements that are not IElement always get the default image, while unusable
        /// elements throw instead of falling back.
        /// </summary>
        public Image GetImageFor(IAddinElement element)
        {
            if (element == null)
                throw new ArgumentException(nameof(element));

            if (!element.IsUsable())
                throw new ArgumentException("Element is invalid.", nameof(element));

            if (!(element is IElement aueElement))
                return TryGetImage(DefaultImageKey);

            Image iconTypeImage = TryGetImage(aueElement.IconType);
            if (iconTypeImage == null) iconTypeImage = TryGetImage(aueElement.AvevaType);

            return iconTypeImage ?? TryGetImage(DefaultImageKey);
        }

        /// <summary>
        /// Returns the key of the image GetImageFor would return; the list control uses it as its
        /// ImageList key, so elements of the same type share one entry.
        /// </summary>
        public string GetImageKeyFor(IAddinElement element)
        {
            if (element == null)
                throw new ArgumentException(nameof(element));

            if (!element.IsUsable())
                throw new ArgumentException("Element is invalid.", nameof(element));

            if (!(element is IElement aueElement))
                return DefaultImageKey;
            if (TryGetImage(aueElement.IconType) != null)
                return aueElement.IconType;
            if (TryGetImage(aueElement.AvevaType) != null)
                return aueElement.AvevaType;
            return DefaultImageKey;
        }

        /// <summary>
        /// Looks up any key directly and falls back to the default image; empty keys are rejected
        /// before the cache is touched.
        /// </summary>
        public Image GetImageOrDefault(string key)
        {
            if (string.IsNullOrEmpty(key))
                throw new ArgumentNullException(nameof(key));

            return TryGetImage(key) ?? TryGetImage(DefaultImageKey);
        }

        /// <summary>
        /// The first call for a key loads and stores it; every later call for that key, hit or
        /// miss, is answered from Images.
        /// </summary>
        private Image TryGetImage(string elementType)
        {
            if (Images.TryGetValue(elementType, out Image image))
                return image;

            image = LoadImage(elementType);
            Images.Add(elementType, image);

            return image;
        }

        private Image LoadImage(string key)
        {
            // Try "AvevaSharedIcons" first, then "Shared" as fallback.
            return LoadImage(ResourcePrefix + key, PrimaryResourceSet) ??
                   LoadImage(key, FallbackResourceSet);
        }

        /// <summary>
        /// Icons are preferred over plain images. The Icon constructor with a size asks for the
        /// version nearest ImageSize, and ToBitmap makes a copy, so both icons can be disposed. A
        /// plain image already at ImageSize is returned as is. Otherwise, for example with a 32×32
        /// image, a new 16×16 Bitmap is drawn and the original is disposed.
        /// </summary>
        private Image LoadImage(string resourceName, string resourceSetName)
        {
            // A missing resource set yields null, so the caller can go on to the other set.
            if (!Resources.ContainsResourceSet(resourceSetName))
                return null;

            using (Icon icon = Resources.GetIcon(resourceName, resourceSetName))
            {
                if (icon != null)
                {
                    if (icon.Size == ImageSize) return icon.ToBitmap();
                    using (Icon resized = new Icon(icon, ImageSize)) return resized.ToBitmap();
                }
            }

            Image img = Resources.GetImage(resourceName, resourceSetName);
            if (img == null) return null;
            if (img.Size == ImageSize) return img;

            using (img)
                return new Bitmap(img, ImageSize);
        }
    }
}
