/*
 * Shows the briefing for the mission stored under "MissionClicked" in this object's Text
 * component. It rereads the key every frame, so a pick made in MenuManger's Level_selected appears
 * without any direct call between the two classes. Keys 0 to 19 are zero-based mission numbers.
 */
using UnityEngine;

using UnityEngine.UI;




public class MissionObjectiveText : MonoBehaviour {



	// Use this for initialization

	void Start () {

		

	}

	

	// Update is called once per frame

	void Update () {

		// GetInt returns 0 when the key is absent, so the first briefing is shown before any
		// mission has been clicked.
		switch(PlayerPrefs.GetInt("MissionClicked"))

		{

		// Case 0 is the tutorial: the mission MenuManger's first-run seed selects, and the one
		// unlocked when "levelscleared" is 0.
		case 0: GetComponent<Text> ().text="First Mission is your tutorial level. You have to hit and destroy a self-driven car. Hit it until it stops fully. This will help you fight the real opponents in later missions."; break;

		case 1: GetComponent<Text> ().text="This mission is another easy mission for you. This time you need to do the same with a self-driven bus. Hit it many times and make it stop. "; break;

		case 2: GetComponent<Text> ().text="A Thief is running away in a police vehicle. Hit the police vehicle many times to make it stop completely and proceed further. "; break;

		case 3: GetComponent<Text> ().text="Stop a stolen super car. Don’t worry the car is insured. Feel free to smash it!"; break;

		case 4: GetComponent<Text> ().text="We have a sad news that our Senator has been kidnapped by a gang. They are taking him away. You are in a nearby location. Make the car stop by decreasing its speed. When you stop them, arrest them and proceed further."; break;

		case 5: GetComponent<Text> ().text="We have got an info that a contract killer is going to kill a person. Hit the car and make him stop before he reaches the destination. Hope you do a great job."; break;

		// Case 6 asks the player to follow the target at a distance instead of stopping it.
		case 6: GetComponent<Text> ().text="A Mafia don is moving in a sports car. You have been given the trackers. Follow him at a good distance. Don't get too close, also don't get away far because we don't want you to loose him from your sight. Follow him and get to the location where he secretly resides. Hope you do well."; break;

		case 7: GetComponent<Text> ().text="A Thief is driving a passenger bus. You have to make him stop and arrest the culprit. Try your best to stop him."; break;

		case 8: GetComponent<Text> ().text="A murderer has been spotted near you, and bad thing is he knows he has been spotted. You need to arrest him or in case he doesn't stop then destroy the car. Hit him to make him stop."; break;

		case 9: GetComponent<Text> ().text="A thief is moving to a safe house which is two minutes away. You need to stop him before he reaches the safe gang location. Try you best, good luck."; break;

		case 10: GetComponent<Text> ().text="We have an information that there are two robbers moving in sports cars. You need to arrest at least one of them. Try your best. "; break;

		case 11: GetComponent<Text> ().text="A wanted killer is escaping in a police car. You are our best officer, we believe you will stop him. We want him either dead or alive. Stop him. Do what you think is necessary."; break;

		case 12: GetComponent<Text> ().text="Some Psychopaths have hijacked a school bus. You need to stop them. Arrest the culprits. "; break;

		case 13: GetComponent<Text> ().text="Two gang lords are trying to escape in their sports cars as they are spotted. I know you like challenges. Stop both of them. "; break;

		case 14: GetComponent<Text> ().text="A self-driven bus is taking explosives to a certain place. Make it stop before it reaches that place else the explosives will trigger and the bus will blast within minutes. "; break;

		case 15: GetComponent<Text> ().text="We have news that a secret agent is going to give some secret information to one of the gang lords. This treason is publishable and you need to teach him a lesson. Destroy him. "; break;

		// Cases 16 and 18 are survival goals: reach the safe house, or stay outside a 100 meter
		// radius for 2 minutes.
		case 16: GetComponent<Text> ().text="Hey boy! You are under attack. Gangs lords have sent their men to hunt you down. Reach the safe house as quickly as possible. Don't get killed. "; break;

		case 17: GetComponent<Text> ().text="We have a very sad news. Our President has been kidnapped. We can't take any risk. There are three same cars and in one of them you need to spot the President. You are the best and we believe you will do the job well. Make all cars stop and save the President unharmed. Try your best. "; break;

		case 18: GetComponent<Text> ().text="You saved The President. You did a great job. Now the most furious killers are sent to you to hunt you down. You are the main threat to the current gangs. They need you dead. Hide from them by getting far from their radius of 100 meters for at least 2 minutes. Try your best and don't get killed. "; break;

		// Case 19 is the highest numbered mission here and has a five minute limit.
		case 19: GetComponent<Text> ().text="The Chief of all gangs is now escaping in his best car. You have five minutes to stop him. Destroy him within 5 minutes. This will be the final test for you to finally get promoted. Hope you will do it.  "; break;

		// Every other value, including the 30 written for a locked pick and any number above 19,
		// shows the same locked text that Level_selected writes to ObjectiveText.
		default: GetComponent<Text> ().text="This Mission is Locked, so you cannot see the Mission Contents. Clear more levels to see what is coming next"; break;

		}

	}

}
