/*
 * Creates pickers through a factory delegate that must be assigned before CreatePicker is called;
 * outside code can set the delegate but not read it.
 */
using System;
using System.ComponentModel;

namespace Dravarix.Base.Addin.Picking
{
	public static class Picking
	{
		public static Func<IContainer, PickerMode, string, string, IPicker>? CreatePickerFunc { private get; set; }

		public static IPicker CreatePicker(IContainer components, PickerMode mode, string shortId, string defaultPrompt)
		{
			// If CreatePickerFunc was never assigned, this invocation throws
			// NullReferenceException.
			return CreatePickerFunc!(components, mode, shortId, defaultPrompt);
		}
	}
}
