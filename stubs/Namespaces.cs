// Stand-in for the DOTween and UnityEvents packages: the scripts name these namespaces in `using`
// lines but use nothing from them. Compiled into the scripts' assembly, since an empty namespace
// is not visible from another assembly.
namespace DG.Tweening { }
namespace UnityEngine.Events { }
