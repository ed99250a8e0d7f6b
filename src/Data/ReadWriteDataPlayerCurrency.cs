/*
 * Adds a signed amount to the player's gem count, kept under the Gem key in PlayerPrefs.
 */
using UnityEngine;

namespace Data
{
    /// <summary>
    /// The player's gems, kept in PlayerPrefs.
    /// </summary>
    public class ReadWriteDataPlayerCurrency
    {
        public const string GemKey = "Gem";

        public static ReadWriteDataPlayerCurrency Instance { get; } = new ReadWriteDataPlayerCurrency();

        /// <summary>
        /// A missing key reads as 0; with isSave false the new value waits for a later
        /// PlayerPrefs.Save.
        /// </summary>
        public void ChangeGem(int amount, bool isSave)
        {
            PlayerPrefs.SetInt(GemKey, PlayerPrefs.GetInt(GemKey) + amount);
            if (isSave)
            {
                PlayerPrefs.Save();
            }
        }
    }
}
