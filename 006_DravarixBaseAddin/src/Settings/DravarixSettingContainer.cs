/*
 * Builds the tree of setting containers. A container without an owner registers itself as a root
 * in SettingRegistry; otherwise it joins its owner's children. The couple classes pair a boolean
 * Force setting with an element or text setting in the same container.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Dravarix.Base.Addin.Settings
{
	[DebuggerDisplay("Container {Id}")]
	public class DravarixSettingContainer : IDravarixSettingContainer
	{
		protected readonly IList<IDravarixSettingContainer> _children = new List<IDravarixSettingContainer>();
		public DravarixSettingContainer(string id, IDravarixSettingContainer? owner=null)
		{
			// The id is checked before registration, so a null id never enters the tree.
			Id = id ?? throw new ArgumentNullException(nameof(id));
			OwningContainer = owner;
			if (owner == null)
			{
				SettingRegistry.Add(this);
			}
			else
			{
				// Registration happens inside the constructor, so derived settings are already in
				// the tree before their own constructor body runs.
				OwningContainer!.AddChild(this);
			}
			// This only logs a warning; an id with a disallowed character is still used.
			DravarixSettingExtensions.CheckId(Id);
		}

		public string Id { get; }
		public IDravarixSettingContainer? OwningContainer { get; }

		public IEnumerable<IDravarixSettingContainer> Children => _children.AsEnumerable();

		/// <summary>
		/// Duplicates are not checked, so the same child can be added twice.
		/// </summary>
		public void AddChild(IDravarixSettingContainer child)
		{
			_children.Add(child);
		}

		public void RemoveChild(IDravarixSettingContainer child)
		{
			// List.Remove deletes only the first occurrence of the child.
			if (Children.Contains(child))
			{
				_children.Remove(child);
			}
		}
	}

	public class ForceElementSettingCouple
	{
		public ForceElementSettingCouple(string name, IDravarixSettingContainer container)
		{
			// For name "Grid" the ids are "ForceGrid" and "Grid"; the Force flag starts false.
			Force = new BooleanDravarixSetting("Force" + name, container, false);
			Element = new ElementDravarixSetting(name, container, null);
		}

		public BooleanDravarixSetting Force { get; }
		public ElementDravarixSetting Element { get; }
	}

	public class ForceTextSettingCouple
	{
		public ForceTextSettingCouple(string name, IDravarixSettingContainer container, string defaultValue)
		{
			Force = new BooleanDravarixSetting("Force" + name, container, false);
			Text = new StringDravarixSetting(name, container, defaultValue);
		}

		public BooleanDravarixSetting Force { get; }
		public StringDravarixSetting Text { get; }
	}
}
