/// <summary>
/// Implemented by a script that wants to hear when a rewarded video it asked for has been watched.
/// </summary>
public interface RewardedVideoListenrer {

	void RewardedVideoComplete();
}
