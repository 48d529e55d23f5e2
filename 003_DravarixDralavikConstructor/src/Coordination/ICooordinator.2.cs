/*
 * Contract for a construction step whose whole work runs through one Execute call.
 */
namespace Dravarix.Dralavik.Constructor.Coordination
{
	interface ICooordinator
	{
		void Execute();
	}
}
