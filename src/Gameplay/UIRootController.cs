namespace Gameplay
{
    /// <summary>
    /// The gameplay UI's popups.
    /// </summary>
    public class UIRootController : SingletonMonoBehaviour<UIRootController>
    {
        public EndGame.EndGamePopupController endGamePopupController;
        public HeroLevelUp.HeroLevelUpPopupController heroLevelUpPopupController;
    }
}
