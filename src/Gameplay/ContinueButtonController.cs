/*
 * On click, after the base button handling, closes the end-game popup and starts the hero level-up
 * popup.
 */
using UnityEngine;

namespace Gameplay
{
    public class ContinueButtonController : ButtonController
    {

        public override void OnClick()
        {
            base.OnClick();
            UIRootController.Instance.endGamePopupController.Close();
            UIRootController.Instance.heroLevelUpPopupController.InitData();
        }
    }
}
