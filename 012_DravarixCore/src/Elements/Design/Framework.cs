/*
 * Framework element whose own addition is creating sub-frameworks as its last members, each
 * optionally tagged with a purpose.
 */
namespace Dravarix.Core.Elements.Design;

using Dravarix.Core.Converter;
using Dravarix.Core.Elements.Helper;
using Aveva.Core.Database;

internal class Framework : FrameworkLike, IFramework
{
	internal Framework(DbElement element) : base(element, DbElementTypeInstance.FRMWORK)
	{
	}

	public ISubFramework CreateSubFramework(string? purpose = null)
	{
		var result = this.CreateAsLastMember<ISubFramework>(DbElementTypeInstance.SBFRAMEWORK);
		
		// A null or empty purpose leaves the new sub-framework's Purpose unset.
		if (!string.IsNullOrEmpty(purpose))
		{
			result.Purpose = purpose;
		}
		
		return result;
	}
}
