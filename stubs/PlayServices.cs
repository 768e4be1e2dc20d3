// Stand-in for the play-services sign-in: the service is not rebuilt. Asked to connect, it answers at
// once that the player is connected.
using UnityEngine;

public class PlayServicesSignIn : MonoBehaviour {
	public void ConnectToPlaySertivce () { gameObject.SendMessage ("PlayerConnectd"); }
}
