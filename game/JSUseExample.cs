/*
 * Shows a Connect button that asks components on this GameObject to connect, and logs received
 * connection events.
 */
using UnityEngine;
public class JSUseExample : MonoBehaviour
{

public void  OnGUI (){
	if(GUI.Button(new Rect(10,70,200,70),"Connect"))
	{
		// Unity calls the method with this name on every script attached to this GameObject.
		gameObject.SendMessage("ConnectToPlaySertivce");
	}
}

public void  PlayerConnectd (){
	Debug.Log("Player Connected Event received");
}

public void  PlayerDisconected (){
	Debug.Log("Player Disconected Event received");
}
}
