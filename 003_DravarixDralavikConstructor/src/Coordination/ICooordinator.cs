/*
 * Common entry point that runs a coordinator's work through Execute.
 */
namespace Dravarix.Dralavik.Constructor.Coordination;

internal interface ICooordinator
{
    void Execute();
}
