// Stand-in for DOTween (namespace DG.Tweening): the scripts import it and call nothing from it.
namespace DG.Tweening
{
    public static class DOTween { }
}
