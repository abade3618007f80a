// Stands in for the Tapjoy plug-in's TapjoyUnity.TapjoyRuntimeCallbacks, the callbacks a game
// overrides; the stand-in knows no user.
namespace TapjoyUnity
{
	public class TapjoyRuntimeCallbacks {

		public virtual string GetFyberUserId() {
			return null;
		}
	}
}
