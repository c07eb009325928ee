// Stand-in for the Vungle video ads plug-in: no network and no video. A played video ends at once
// and raises AdFinished.
public static class Vungle
{
	public static event EventHandler<EventArgs> AdFinished;

	public static void playAd (bool incentivized, string user) => AdFinished?.Invoke (null, EventArgs.Empty);

	internal static void Clear () => AdFinished = null;
}
