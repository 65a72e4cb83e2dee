// Stand-in for the KGF utilities asset: tk2dScript imports this namespace and uses nothing of it.
namespace KGFUtils.Settings { }
