// Stand-in for the Unity Analytics service: an event and its values are written to the log.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics {
	public enum AnalyticsResult { Ok }

	public static class Analytics {
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData) {
			string values = eventData == null ? "" : string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
			Debug.Log("Analytics event " + customEventName + ": " + values);
			return AnalyticsResult.Ok;
		}
	}
}
