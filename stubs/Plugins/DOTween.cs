// Replacement for the DOTween plug-in: the DG.Tweening namespace only, which a script imports but does not use.
namespace DG.Tweening
{
    internal class DOTweenNamespace
    {
    }
}
