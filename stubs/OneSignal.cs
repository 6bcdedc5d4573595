// Stand-in for the OneSignal push-notification plug-in: only the log level type that
// OneSignalPlatform's signature names.
public class OneSignal
{
	public enum LOG_LEVEL { }
}
