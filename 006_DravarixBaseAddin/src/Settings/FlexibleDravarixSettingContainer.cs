/*
 * A container whose children are created on demand, with ids formed from a fixed pattern plus an
 * enumerator and built by a supplied delegate. It lists itself in
 * SettingRegistry.FlexibleContainers, and Load then passes it to the reader as a whole instead of
 * walking its children.
 */
using System;
using System.Linq;

namespace Dravarix.Base.Addin.Settings
{
	public class FlexibleDravarixSettingContainer<T> : DravarixSettingContainer, IFlexibleDravarixSettingContainer where T: class, IDravarixSettingContainer
	{
		private string Pattern { get; }
		private Func<string, IDravarixSettingContainer, T> Constructor { get; }
        
		public FlexibleDravarixSettingContainer(string id, string pattern, Func<string, IDravarixSettingContainer, T> constructor, IDravarixSettingContainer? owner=null)
			: base(id, owner)
		{
			Pattern = pattern ?? throw new ArgumentNullException(nameof(pattern));
			Constructor = constructor ?? throw new ArgumentNullException(nameof(constructor));
			// The base constructor has already attached this container as a root or child, so it
			// is tracked in both places.
			SettingRegistry.FlexibleContainers.Add(this);
		}

		/// <summary>
		/// With pattern "Layer" and enumerator "3" the id is "Layer3".
		/// </summary>
		public string GetId(string enumerator) => Pattern + enumerator;

		public IDravarixSettingContainer CreateOrGetChild(string enumerator) => CreateOrGetExplicitChild(enumerator);

		/// <summary>
		/// Checks if a child already exists.
		/// </summary>
		public bool TryGetValidChild(string enumerator, out T? child)
		{
			// A child with a matching id but a different type counts as absent.
			child = Children.FirstOrDefault(c => c.Id.Equals(GetId(enumerator))) as T;
			return child != null;
		}

		/// <summary>
		/// The delegate gets this container as owner; children built on DravarixSettingContainer
		/// join Children through their base constructor.
		/// </summary>
		public T CreateOrGetExplicitChild(string enumerator) => TryGetValidChild(enumerator, out var child) ? child! : Constructor.Invoke(GetId(enumerator), this);

		public T? RemoveChild(string enumerator)
		{
			if (TryGetValidChild(enumerator, out var child))
			{
				// A removed setting is reset to its default, which can trigger an instant write;
				// DeleteNow is not called here.
				_children.Remove(child!);
				if (child is IDravarixSetting setting)
				{
					setting.ResetToDefault();
				}

				return child;
			}
			return null;
		}
	}
}
