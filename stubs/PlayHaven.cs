// Stand-in for the PlayHaven plug-in: the manager's badge text, which the host sets, and content
// requests, which are recorded and printed, as there is no PlayHaven service here.
using UnityEngine;

namespace PlayHaven
{
	public class PlayHavenManager
	{
		public static readonly PlayHavenManager instance = new PlayHavenManager();

		public string Badge = string.Empty;
	}

	public class PlayHavenContentRequester : MonoBehaviour
	{
		public string placement;

		public void Request()
		{
			StandIn.Record("PlayHaven.Request " + placement);
		}
	}
}
