using UnityEngine;
using UnityEngine.UI;

namespace Gameplay.EndGame
{
    /// <summary>
    /// Shows a quantity in the Text of its object.
    /// </summary>
    public class ItemQuantityController : MonoBehaviour
    {
        public void Init(int quantity)
        {
            GetComponent<Text>().text = quantity.ToString();
        }
    }
}
