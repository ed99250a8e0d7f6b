using UnityEngine;

namespace Gameplay
{
    /// <summary>
    /// Base of the popups: open shows the popup's object, close hides it.
    /// </summary>
    public class GeneralPopupController : MonoBehaviour
    {
        public virtual void Open()
        {
            gameObject.SetActive(true);
        }
        public virtual void Close()
        {
            gameObject.SetActive(false);
        }
    }
}
