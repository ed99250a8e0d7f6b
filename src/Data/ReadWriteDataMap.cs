using UnityEngine;

namespace Data
{
    /// <summary>
    /// How many times each map has been played, kept in PlayerPrefs.
    /// </summary>
    public class ReadWriteDataMap
    {
        public static ReadWriteDataMap Instance { get; } = new ReadWriteDataMap();

        public int GetCurrentPlayCount(int mapID)
        {
            return PlayerPrefs.GetInt("Map" + mapID + "_PlayCount");
        }

        public void IncreasePlayCount(int mapID)
        {
            PlayerPrefs.SetInt("Map" + mapID + "_PlayCount", GetCurrentPlayCount(mapID) + 1);
            PlayerPrefs.Save();
        }
    }
}
