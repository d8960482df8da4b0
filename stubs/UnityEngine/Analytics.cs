// Stand-in for Unity's analytics service (UnityEngine.Cloud.Analytics): each event is written to
// the log, nothing is sent.
namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData = null)
		{
			string data = eventData == null ? "" : " " + string.Join(", ", eventData.Select(pair => pair.Key + "=" + pair.Value));
			Debug.Log("analytics: " + customEventName + data);
		}
	}
}
