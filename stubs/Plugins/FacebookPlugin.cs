// Stand-in for the Facebook sign-in plugin: the type the screens keep a field of, with no sign-in behind it.
using UnityEngine;

public class FacebookPlugin : MonoBehaviour
{
}
