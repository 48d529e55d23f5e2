using Dravarix.Core.PmlNet;

namespace Dravarix.Core.Interop.Design
{
	/// <summary>
	/// Generate AID numbers for use with <see cref="PmlCommands"/>.
	/// </summary>
	public static class AidNumbers
	{
		/// <summary>
		/// Create AID with given description.
		/// </summary>
		/// <param name="description">Description of AID.</param>
		public static int Add(string description)
		{
			return (int)(double)PmlCommandsEx.RunBatch(new[] {
				"return !!aidNumbers.add("
					+ PmlCommands.EnquoteString(description)
					+ ")"
			});
		}
		
		
		
		public static void Remove(int aidNumber)
		{
			PmlCommandsEx.RunBatch(new[] {
				string.Format("!!aidNumbers.remove({0})", aidNumber)
			});
		}
	}
}
