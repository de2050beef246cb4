// Stand-in for the ModuleAnalytic namespace: the game's files name it, nothing in it is called.
namespace ModuleAnalytic
{
    internal static class ModuleAnalyticNamespace
    {
    }
}
