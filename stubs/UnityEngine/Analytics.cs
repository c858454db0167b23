// Stand-in for the Unity Analytics service (UnityEngine.Cloud.Analytics) and the engine's
// UnityEngine.Events namespace that the ads files import. No server: starting the service and each
// custom event print a line.
using System.Collections.Generic;

namespace UnityEngine.Cloud.Analytics
{
    public static class UnityAnalytics
    {
        public static void StartSDK(string appId)
        {
            Debug.Log("Analytics started: " + appId);
        }

        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Debug.Log("Analytics event: " + customEventName);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
