// Stand-in for the Android player class com.unity3d.player.UnityPlayer: the current activity and
// UnitySendMessage, delivered to the named object on the next frame as Unity's Android player does.
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static object currentActivity = new Activity();

        public static void UnitySendMessage(string gameObjectName, string methodName, string message)
            => Host.messages.Enqueue(() =>
            {
                var target = GameObject.Find(gameObjectName);
                if (target == null) Debug.LogError("SendMessage: object " + gameObjectName + " not found!");
                else target.SendMessage(methodName, message);
            });
    }

    /// <summary>The game's one Android activity.</summary>
    public class Activity { }
}
