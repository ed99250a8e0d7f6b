/*
 * Rolls, grants and shows the end-of-level chest reward. CalculateItemBonus picks an amount for
 * each of the four power-up items and a gem bonus and writes them straight into the saved item and
 * currency data; ShowBonusItems then displays the same values and SendEventEndGame reports them to
 * analytics. Init must run before SendEventEndGame, which reads the star count from the given
 * popup, and CalculateItemBonus must run before the other two so they do not show or send stale
 * amounts.
 */
using UnityEngine;

namespace Gameplay.EndGame
{
    public class TreasureChestController : MyCustom.CustomMonoBehaviour
    {
        [SerializeField]
        private ItemQuantityController gemBonusController;
        private int bonusGem;

        private EndGamePopupController endGamePopupController;

        [Space]
        [Header("Rương thưởng")]
        [SerializeField]
        private ItemQuantityController[] listItem = new ItemQuantityController[4];
        /// <summary>
        /// One rolled amount per power-up item, indexed the same as listItem and the item IDs
        /// passed to ChangeItemQuantity.
        /// </summary>
        private int[] bonusItems = new int[4];
        #region GeneralMethods
        public void Init(EndGamePopupController endGamePopupController)
        {
            this.endGamePopupController = endGamePopupController;
        }
        public void CalculateItemBonus()
        {

            int currentMapPlayAmount = Data.ReadWriteDataMap.Instance.GetCurrentPlayCount(SingletonMonoBehaviour<GameData>.Instance.MapID);
            // Maps after index 5, and early maps with a play count above 1, use the 50/90 split;
            // an early map with a play count of 1 or less uses 50/75, which makes 2 more likely.
            if (SingletonMonoBehaviour<GameData>.Instance.MapID > 5)
            {
                for (int i = 0; i < bonusItems.Length; i++)
                {
                    bonusItems[i] = GetRandomItemAmount(50, 90, 100);
                }
            }
            else
            {
                if (currentMapPlayAmount <= 1)
                {
                    for (int i = 0; i < bonusItems.Length; i++)
                    {
                        bonusItems[i] = GetRandomItemAmount(50, 75, 100);
                    }
                }
                else
                {
                    for (int i = 0; i < bonusItems.Length; i++)
                    {
                        bonusItems[i] = GetRandomItemAmount(50, 90, 100);
                    }
                }

            }
            bonusGem = 0;

            // Gems are granted only when the play count is exactly 1: 10, 15 or 20 with equal
            // chance, since Random.Range(0, 3) returns 0, 1 or 2.
            if (currentMapPlayAmount == 1)
            {
                switch (Random.Range(0, 3))
                {
                    case 0:
                        bonusGem = 10;
                        break;
                    case 1:
                        bonusGem = 15;
                        break;
                    case 2:
                        bonusGem = 20;
                        break;
                }
            }
            if (currentMapPlayAmount > 1)
                bonusGem = 0;





            for (int i = 0; i < bonusItems.Length; i++)
            {
                Data.ReadWriteDataPowerUpItem.Instance.ChangeItemQuantity(i, bonusItems[i]);
            }
            Data.ReadWriteDataPlayerCurrency.Instance.ChangeGem(bonusGem, false);
        }


        public void SendEventEndGame()
        {
            int mapID = SingletonMonoBehaviour<GameData>.Instance.MapID;
            int star = endGamePopupController.NumberStar;
            int mapPlayCount = Data.ReadWriteDataMap.Instance.GetCurrentPlayCount(SingletonMonoBehaviour<GameData>.Instance.MapID);
            // Reported gems add the chest bonus to the amount GameData counts for the level.
            int gemAmount = SingletonMonoBehaviour<GameData>.Instance.GetActuallyGemAmount() + bonusGem;
            Services.PlatformSpecific.PlatformSpecificServicesProvider.Services.Analytics.SendEvent_EndGame(mapID + 1, star, gemAmount, bonusItems[0], bonusItems[1], bonusItems[2], bonusItems[3], mapPlayCount);
        }
        public void ShowBonusItems()
        {
            for(int i=0;i<listItem.Length; i++)
            {
                listItem[i].Init(bonusItems[i]);
            }
            gemBonusController.Init(bonusGem);
        }
        /// <summary>
        /// Returns 0, 1 or 2 from a roll of 0 to 99: with (50, 90, 100) a roll of 0–50 gives 0
        /// (51%), 51–90 gives 1 (40%) and 91–99 gives 2 (9%).
        /// </summary>
        private int GetRandomItemAmount(int rank1, int rank2, int rank3)
        {
            int itemAmount = -1;
            int percent = Random.Range(0, 100);
            if (percent <= rank1)
            {
                itemAmount = 0;
            }
            else if (percent > rank1 && percent <= rank2)
            {
                itemAmount = 1;
            }
            else if (percent > rank2 && percent <= rank3)
            {
                itemAmount = 2;
            }
            return itemAmount;
        }

        #endregion
    }
}
