/*
 * Initializes the Fabric runtime when Unity starts this component, then logs it.
 */
using UnityEngine;

public class FabricStarter : MonoBehaviour
{

    /// <summary>
    /// Unity calls Start once, before this component's first frame update.
    /// </summary>
    void Start()
    {
        Fabric.Runtime.Fabric.Initialize();
        Debug.Log("Init Fabric!");
    }


}
