namespace Syvetix.GSUtils
{
	/// <summary>How the updater shows itself: normally, or not at all (updates the user didn't ask for).</summary>
	public enum SilentModes
	{
		NotSilent,
		Hidden
	}
}
