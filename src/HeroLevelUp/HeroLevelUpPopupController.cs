using UnityEngine;
using Gameplay;

namespace HeroLevelUp
{
    /// <summary>
    /// The popup after the end-of-level screen, left by its continue button.
    /// </summary>
    public class HeroLevelUpPopupController : GeneralPopupController
    {
        [SerializeField]
        private ContinueButtonController continueButtonController;

        public void InitData()
        {
            Open();
            continueButtonController.InitData();
        }
    }
}
