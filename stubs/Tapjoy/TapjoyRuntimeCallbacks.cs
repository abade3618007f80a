// Stands in for the Tapjoy plug-in's TapjoyUnity.TapjoyRuntimeCallbacks, the callbacks a game
// overrides.
namespace TapjoyUnity
{
	public abstract class TapjoyRuntimeCallbacks {

		public abstract string GetFyberUserId();
	}
}
