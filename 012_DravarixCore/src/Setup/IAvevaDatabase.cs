using Dravarix.Core.Elements.Admin;

namespace Dravarix.Core.Setup
{
    /// <summary>
    ///     A host database as the set-up checks compare them: one of the project (<see cref="IDatabaseElement"/>)
    ///     or one the add-in expects (<see cref="DatabaseConfig"/>).
    /// </summary>
    public interface IAvevaDatabase
    {
        int Number { get; }
        int Session { get; }
        string FullDbName { get; }
        AvevaDbType AvevaDbType { get; }
    }
}
