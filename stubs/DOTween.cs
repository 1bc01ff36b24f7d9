// Stand-in for DOTween: GameManager imports DG.Tweening and calls none of it, so the namespace alone.
namespace DG.Tweening { }
