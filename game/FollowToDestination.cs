/*
 * Each frame this measures the player-to-AI-car distance as a fraction of MinCaptureDistance,
 * shows it on the slider and picks one of four bands. Too far or too close counts a ten-second
 * timer down and schedules game over, and below 0.1 schedules game over after one second. The
 * middle band cancels pending calls and resets the timer. Separately, once the AI car is within 10
 * units of Destination it is frozen, its controllers are disabled and the level is marked cleared
 * two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FollowToDestination : MonoBehaviour
{
    public Slider CaptureIndicator;
    public Transform Player;
    public Transform AICar;
    public Transform Destination;
    public float CaptureDelta;
    public float MinCaptureDistance;
    public Text DistanceText;
    public Text Spotted;

    private float timeleft;
    void Start()
    {
        timeleft = 10f;
        CaptureIndicator.value = 0.5f;
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        AICar = GameObject.FindGameObjectWithTag("AIcar").transform;
        

    }
    void Update()
    {
        float distance = Vector3.Distance(Player.position, AICar.position);
        float destinationDistance = Vector3.Distance(AICar.position, Destination.position);
        // With MinCaptureDistance 40, a gap of 30 gives 0.75, the edge of the losing band.
        float Normalized = distance / MinCaptureDistance;
        

        CaptureIndicator.value = Normalized;
        // Only the slider value is clamped; the band checks below use the unclamped ratio.
        CaptureIndicator.value = Mathf.Clamp(CaptureIndicator.value, 0.0f, 1.0f);

        if (Normalized > 0.75f)
        {
            // While in this band the shown countdown drops by frame time, and a new ten-second
            // game-over call is queued every frame.
            timeleft -= Time.deltaTime;
            Invoke("CallGameOver", 10.0f);
            

            DistanceText.text = "You are loosing the target \n" + Mathf.RoundToInt(timeleft).ToString();
            Spotted.gameObject.SetActive(false);
        }

        else if (Normalized < 0.1f)
        {
            DistanceText.text = "You are Spotted";
            Invoke("CallGameOver", 1f);
            Spotted.text = "Spotted";
            Spotted.gameObject.SetActive(true);

        }

        else if(Normalized < 0.25f)
        {
            timeleft -= Time.deltaTime;
            Invoke("CallGameOver", 10.0f);
            

            DistanceText.text = "You getting very close \n" + Mathf.RoundToInt(timeleft).ToString();
            Spotted.gameObject.SetActive(false);
        }

        else{
            
            DistanceText.text = "Keep this distance";
            // This removes every pending CallGameOver on this behaviour, so getting back into this
            // band before one fires avoids game over.
            CancelInvoke();
            timeleft = 10f;
            Spotted.gameObject.SetActive(false);
        }
        

        

        if (destinationDistance < 10.0f)
        {
            AICar.GetComponent <Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY;
            
            
          
            // This drops any pending game-over calls at the moment the car arrives.
            CancelInvoke();
            StartCoroutine(CallLevelComplete());

            Spotted.gameObject.SetActive(true);
            Spotted.text = "Location Spotted \n Good work";
             
            AICar.gameObject.GetComponent<RCC_CarControllerV3>().enabled = false;
            AICar.gameObject.GetComponent<RCC_AICarController>().enabled = false;
        }
    }

    IEnumerator CallLevelComplete()
    {
        yield return new WaitForSeconds(2f);
        // This flag is set only after the two-second wait.
        GameManager.LevelCleared = true;
    }

    void CallGameOver()
    {
        GameManager.GameOver = true;
    }
}
