using UnityEngine;

namespace MyCustom
{
    public static class StaticMethod
    {
        public static bool IsInternetConnectionAvailable()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }
    }
}
