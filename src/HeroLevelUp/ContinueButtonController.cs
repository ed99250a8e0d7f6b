/*
 * Continue button that leaves the level-up screen for the world map, pressed either by the player
 * or automatically 5 seconds after InitData.
 */
using UnityEngine;
using Gameplay;

namespace HeroLevelUp
{
    public class ContinueButtonController : ButtonController
    {
        public void InitData()
        {
            this.gameObject.SetActive(true);
            CustomInvoke(OnClick, 5);
        }
        public override void OnClick()
        {
            
            base.OnClick();
            // Cancels the pending automatic click so a manual press does not run this twice.
            CustomCancelInvoke(OnClick);
            Loading.Instance.ShowLoading();
            GameplayManager.Instance.StartReload();
            Invoke("DoLoad", 1);
            GameplayManager.Instance.gameSpeedController.UnPauseGame();
        }
        void DoLoad()
        {
            GameApplication.Instance.LoadScene(GameApplication.WorldMapSceneName);
        }
    }
}
