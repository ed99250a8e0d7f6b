using UnityEngine;

namespace Data
{
    /// <summary>
    /// The quantity of each power-up item, by item ID, kept in PlayerPrefs.
    /// </summary>
    public class ReadWriteDataPowerUpItem
    {
        public static ReadWriteDataPowerUpItem Instance { get; } = new ReadWriteDataPowerUpItem();

        public void ChangeItemQuantity(int itemID, int amount)
        {
            string key = "PowerUpItem" + itemID;
            PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key) + amount);
            PlayerPrefs.Save();
        }
    }
}
