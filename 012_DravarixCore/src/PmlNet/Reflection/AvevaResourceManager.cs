/*
 * Wraps the host's IResourceManager, obtained through AvevaDependencyResolver, and calls its
 * members by reflection: checking whether a named resource set is registered, loading resource
 * files and fetching icons and images by resource and set name. Members are resolved once as
 * static fields in declaration order, since each lookup needs ResourceManagerType first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Reflection;

using Dravarix.Base.Utils.App;

namespace Dravarix.Core.PmlNet.Reflection
{
    public class AvevaResourceManager : WrappedClass
    {
        internal static readonly Type ResourceManagerType =
            ReflectionHelper.GetType(AvevaAssemblies.ApplicationFrameworkPresentation, "IResourceManager");

        private static readonly PropertyInfo ResourceSetsProperty = ResourceManagerType.GetProperty("ResourceSets");

        private static readonly InstanceFunc LoadResourceFileFunc =
            ReflectionHelper.CreateInstanceFunc(
                ResourceManagerType, "LoadResourceFile", new[] { typeof(string) });

        private static readonly InstanceFunc GetIconFunc =
            ReflectionHelper.CreateInstanceFunc(
                ResourceManagerType, "GetIcon", new[] { typeof(string), typeof(string) });

        private static readonly InstanceFunc GetImageFunc =
            ReflectionHelper.CreateInstanceFunc(
                ResourceManagerType, "GetImage", new[] { typeof(string), typeof(string) });

        internal AvevaResourceManager(object obj) : base(obj)
        {
        }

        public bool ContainsResourceSet(string resourceSetName)
        {
            // ResourceSets is read as a non-generic dictionary and only its string keys are
            // compared, with exact case-sensitive equality, so "Icons" does not match "icons".
            var keys = (IDictionary)ResourceSetsProperty.GetValue(Object);
            return keys.Keys.OfType<string>().Contains(resourceSetName);
        }

        public void LoadResourceFile(string resourceFile)
        {
            LoadResourceFileFunc.Execute(Object, resourceFile);
        }

        /// <summary>
        /// The result is cast to Icon; a non-null value of another type throws
        /// InvalidCastException.
        /// </summary>
        public Icon GetIcon(string resourceName, string resourceSetName) =>
            (Icon)GetIconFunc.Execute(Object, resourceName, resourceSetName);

        public Image GetImage(string resourceName, string resourceSetName) =>
            (Image)GetImageFunc.Execute(Object, resourceName, resourceSetName);
    }
}
