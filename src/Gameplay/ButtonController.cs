using UnityEngine.UI;

namespace Gameplay
{
    /// <summary>
    /// Base of the buttons: a tap on the Button of the same object calls OnClick.
    /// </summary>
    public class ButtonController : MyCustom.CustomMonoBehaviour
    {
        protected virtual void Awake()
        {
            GetComponent<Button>().onClick.AddListener(OnClick);
        }
        public virtual void OnClick()
        {
        }
    }
}
