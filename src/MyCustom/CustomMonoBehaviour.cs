using System;
using UnityEngine;

namespace MyCustom
{
    /// <summary>
    /// Invoke and CancelInvoke that take the method itself rather than its name.
    /// </summary>
    public class CustomMonoBehaviour : MonoBehaviour
    {
        public void CustomInvoke(Action method, float time)
        {
            Invoke(method.Method.Name, time);
        }

        public void CustomCancelInvoke(Action method)
        {
            CancelInvoke(method.Method.Name);
        }
    }
}
