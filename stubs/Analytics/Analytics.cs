// Stand-in for UnityEngine.Analytics.Analytics (Unity Analytics): custom events are logged and kept; nothing is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics {
	public enum AnalyticsResult { Ok }

	public static class Analytics {
		// The events sent, in order, for tests to read.
		internal static readonly List<KeyValuePair<string, IDictionary<string, object>>> Sent = new List<KeyValuePair<string, IDictionary<string, object>>>();

		static Analytics(){
			Engine.OnReset(() => Sent.Clear());
		}

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData){
			Sent.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
			string data = eventData == null ? "" : string.Join(", ", eventData.Select(p => p.Key + "=" + p.Value));
			Engine.Write("Analytics.CustomEvent " + customEventName + " {" + data + "}");
			return AnalyticsResult.Ok;
		}
	}
}
