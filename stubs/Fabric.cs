// Stand-in for the Fabric crash-reporting SDK: records that it was started and prints it.
using System;

namespace Fabric.Runtime
{
    public static class Fabric
    {
        public static bool IsInitialized { get; internal set; }

        public static void Initialize()
        {
            IsInitialized = true;
            Console.WriteLine("Fabric: crash reporting started");
        }
    }
}
