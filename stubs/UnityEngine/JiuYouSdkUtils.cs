// Stand-in for the JiuYou SDK's Java class com.unity3d.player.JiuYouSdkUtils: it prints what it
// would do.
using System;

namespace com.unity3d.player
{
    public class JiuYouSdkUtils
    {
        public void initSdk(object activity) => Console.WriteLine("JiuYou SDK: started");

        public void endSdk(object activity) => Console.WriteLine("JiuYou SDK: ended");
    }
}
