// Stand-in for the DOTween asset: MainMenus names the namespace and calls nothing of it.
namespace DG.Tweening
{
}
