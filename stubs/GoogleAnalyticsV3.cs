// Stands in for the Google Analytics plug-in: each hit is printed as one line instead of being sent.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {
	public void LogScreen(string title) { Console.WriteLine("GA screen: " + title); }
	public void LogTiming(TimingHitBuilder builder) { Console.WriteLine("GA timing:" + builder.hit); }
	public void LogEvent(EventHitBuilder builder) { Console.WriteLine("GA event:" + builder.hit); }
}

public class TimingHitBuilder {
	public string hit = string.Empty;

	public TimingHitBuilder SetTimingCategory(string category) { hit += " category=" + category; return this; }
	public TimingHitBuilder SetTimingInterval(long interval) { hit += " interval=" + interval; return this; }
	public TimingHitBuilder SetTimingName(string name) { hit += " name=" + name; return this; }
	public TimingHitBuilder SetTimingLabel(string label) { hit += " label=" + label; return this; }
}

public class EventHitBuilder {
	public string hit = string.Empty;

	public EventHitBuilder SetEventCategory(string category) { hit += " category=" + category; return this; }
	public EventHitBuilder SetEventAction(string action) { hit += " action=" + action; return this; }
}
