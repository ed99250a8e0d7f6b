/*
 * End-game share button that posts a game link through the platform Facebook services. Start shows
 * either the gem-reward look or the normal look depending on the remote setting isDisplayFreeGem.
 * Without an internet connection a click does nothing beyond the base handling; otherwise it
 * shares and hides the button.
 */
using UnityEngine;

namespace Gameplay.EndGame
{
    public class ShareImageButtonController : ButtonController
    {

        [SerializeField]
        private int promotionImageAmount;
        [SerializeField]
        private SharePopupController sharePopupController;
        private UnityEngine.Sprite spriteSender;
        [SerializeField]
        private GameObject normalDisplay, gemDisplay;

        void Start()
        {
            if(ApplicationEntry.ApplicationEntry.Instance.ReadWriteRemoteSettingData.isDisplayFreeGem())
            {
                gemDisplay.SetActive(true);
                normalDisplay.SetActive(false);
            }
            else
            {
                gemDisplay.SetActive(false);
                normalDisplay.SetActive(true);
            }
        }
        public override void OnClick()
        {
            base.OnClick();
            if(MyCustom.StaticMethod.IsInternetConnectionAvailable())
            {
                // The link carries MapID + 1, so MapID 0 is sent as 1.
                Services.PlatformSpecific.PlatformSpecificServicesProvider.Services.FacebookServices.ShareLinkGame(SceneName.Gameplay, SingletonMonoBehaviour<GameData>.Instance.MapID + 1);
                this.gameObject.SetActive(false);
            }
            
        }
    }
}
