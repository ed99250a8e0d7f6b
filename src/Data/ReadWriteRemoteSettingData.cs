using UnityEngine;

namespace Data
{
    /// <summary>
    /// Settings fetched from the remote config and kept in PlayerPrefs.
    /// </summary>
    public class ReadWriteRemoteSettingData
    {
        public const string DisplayFreeGemKey = "RemoteSetting_DisplayFreeGem";

        public bool isDisplayFreeGem()
        {
            return PlayerPrefs.GetInt(DisplayFreeGemKey) == 1;
        }
    }
}
