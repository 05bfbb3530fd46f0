// Stand-in for the headset maker's SDK (JabraSDK), which is not served: its button ids, those the
// program names.
namespace JabraSDK
{
	public enum ButtonId
	{
		Hook,
		OnHold,
		Mute,
		Ringer,
		Reject,
		PseudoOffHook,
		Flash
	}
}
