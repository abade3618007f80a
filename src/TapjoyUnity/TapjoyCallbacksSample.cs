using UnityEngine;

namespace TapjoyUnity
{
	/// <summary>
	/// Sample callback subclass that overrides only the user id lookup.
	/// </summary>
	public class TapjoyCallbacksSample : TapjoyRuntimeCallbacks {

		public override string GetFyberUserId() 
		{	
			return string.Empty;
		}
	}
}
