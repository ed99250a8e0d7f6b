using UnityEngine;

/// <summary>
/// The loading screen shown while a scene changes.
/// </summary>
public class Loading : SingletonMonoBehaviour<Loading>
{
    [SerializeField]
    private GameObject loadingPanel;

    public void ShowLoading()
    {
        loadingPanel.SetActive(true);
    }
}
