// Stand-in for the Facebook sign-in plugin's event manager: the player-name event, which nothing raises here.
using UnityEngine;

public class FacebookEventManager : MonoBehaviour
{
	public delegate void FacebookResultEventHandler(string result);

	public static event FacebookResultEventHandler onGetPlayerNameComplete;
}
