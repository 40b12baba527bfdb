// Stand-in for the game's Java bridge to its ad and analytics SDKs
// (com.unity3d.player.AndroidUnityHelper): no ads are shown or events uploaded; each call prints
// what it would do. A video ad plays to its end at once and answers "<tag>,1" through
// UnitySendMessage; a failed video is answered by the host instead.
using System;

namespace com.unity3d.player
{
    public class AndroidUnityHelper
    {
        public static void unityOnStart() => Console.WriteLine("SDK: ads and analytics started");

        public static void uploadDataEvent(string eventKey) => Console.WriteLine("SDK: event " + eventKey);

        public static void showInfoAd(int height) => Console.WriteLine("SDK: info ad shown, " + height + " px high");

        public static void closeInfoAd() => Console.WriteLine("SDK: info ad closed");

        public static void showRewardAd(string gameObjectName, string methodName, string tag) => PlayVideo("reward", gameObjectName, methodName, tag);

        public static void showInsertAd(string gameObjectName, string methodName, string tag) => PlayVideo("insert", gameObjectName, methodName, tag);

        static void PlayVideo(string kind, string gameObjectName, string methodName, string tag)
        {
            Console.WriteLine("SDK: " + kind + " video plays to its end");
            UnityPlayer.UnitySendMessage(gameObjectName, methodName, tag + ",1");
        }
    }
}
