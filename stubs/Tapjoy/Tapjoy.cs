// Stands in for the Tapjoy plug-in's namespace Tapjoy, which the game names in a using
// directive only.
namespace Tapjoy
{
	public static class TapjoyPlugin {
	}
}
