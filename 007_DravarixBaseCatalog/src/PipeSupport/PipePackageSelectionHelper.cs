using Dravarix.Base.Catalog.Combination;
using Dravarix.Base.Catalog.Pipework.AssemblyKits;
using Dravarix.Base.Catalog.Pipework.Fullblock;
using Dravarix.Base.Catalog.Settings;

namespace Dravarix.Base.Catalog.PipeSupport
{
  public static class PipePackageSelectionHelper
  {
    /// <summary>
    /// Rejects a package as soon as one brick is not permitted. It checks the option node of
    /// fullblock, pipe clamp and linkage groups, and checks steel clamps by their Dravarix Id
    /// through BaseDataSetting. Other brick types and empty packages pass.
    /// </summary>
    public static bool IsAllowed(this IPackage package)
    {
      foreach (var brick in package.Bricks)
      {
        var clampingBrick = brick as FullblockBrick;
        if (clampingBrick != null && !clampingBrick.Group.OptionNode.IsAllowed)
        {
          return false;
        }

        var blockWithDravarixId = brick as SteelClampBrick;
        if (blockWithDravarixId != null && !BaseDataSetting.IsDravarixIdAllowed(blockWithDravarixId.Data.DravarixId, true))
        {
          return false;
        }

        var pipeClampBrick = brick as PipeClampBrick;
        if (pipeClampBrick != null && !pipeClampBrick.PipeClamp.Group.OptionNode.IsAllowed)
        {
          return false;
        }

        var withLinkageBrick = brick as LinkageBrick;
        if (withLinkageBrick != null && !withLinkageBrick.Group.OptionNode.IsAllowed)
        {
          return false;
        }
      }

      return true;
    }
  }
}
