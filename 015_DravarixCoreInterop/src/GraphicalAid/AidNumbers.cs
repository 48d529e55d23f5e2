namespace Dravarix.Core.Interop.GraphicalAid
{
  using System.Globalization;
  using Dravarix.Core.PmlNet;

  /// <summary>
  /// Provides 3D-graphical annotation for development processes. The annotation permits input devices, whose
  /// positions are read-in through PmlNet as 3D-points, to be represented in the 3D-view.
  /// </summary>
  public static class AidNumbers
  {
    /// <summary>
    /// Adds a description to the stock of 3D-graphical aid annotation.
    /// </summary>
    /// <param name="description">
    /// Describes, for selection as a type of 3D-graphical annotation in response to an input command, the input device
    /// with which/whom it will be associated.
    /// </param>
    /// <returns>Unique identity of the description in the stock of 3D-graphical aid annotation.</returns>
    public static int Add(string description)
    {
      return (int)(double)PmlCommands.RunBatch(
        [$"return !!aidNumbers.add({PmlCommands.EnquoteString(description)})"]);
    }

    /// <summary>
    /// Removes a description from the stock of 3D-graphical aid annotation.
    /// </summary>
    /// <param name="aidNumber">Unique identity of the 3D-graphical aid description.</param>
    /// <remarks>
    /// This method will remove any associated graphical aids, which means you may not need formally
    /// call GraphicalAids.RemoveAId() before calling this method. Try to get into the habit however.
    /// </remarks>
    public static void Remove(int aidNumber)
    {
      PmlCommands.Run([string.Format(CultureInfo.InvariantCulture, $"!!aidNumbers.remove({aidNumber})")]);
    }
  }
}
