// Stand-in for the ModuleAssetBundle namespace: the game's files name it, nothing in it is called.
namespace ModuleAssetBundle
{
    internal static class ModuleAssetBundleNamespace
    {
    }
}
