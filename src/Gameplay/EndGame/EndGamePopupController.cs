using UnityEngine;

namespace Gameplay.EndGame
{
    /// <summary>
    /// End-of-level popup: records this play of the map, rolls and shows the chest, and starts the
    /// effects.
    /// </summary>
    public class EndGamePopupController : GeneralPopupController
    {
        [SerializeField]
        private TreasureChestController treasureChestController;
        [SerializeField]
        private EndGameEffectsController endGameEffectsController;

        public int NumberStar { get; private set; }

        public void Init(int star)
        {
            NumberStar = star;
            Open();
            Data.ReadWriteDataMap.Instance.IncreasePlayCount(GameData.Instance.MapID);
            treasureChestController.Init(this);
            treasureChestController.CalculateItemBonus();
            treasureChestController.SendEventEndGame();
            treasureChestController.ShowBonusItems();
            endGameEffectsController.RandomEffect();
        }
    }
}
