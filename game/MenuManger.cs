/*
 * Drives the main menu: browsing and buying cars, choosing a mission, sound and quality toggles,
 * and scene loading. Most state lives in PlayerPrefs: "Car" is the confirmed car, "CarSelected"
 * the browsed one, "MissionSelected" and "MissionClicked" the chosen mission, "Cash" the balance,
 * and each model's GameObject name holds 1 once owned. Start seeds first-run values and shows the
 * saved car and mission. Next_Model, Prev_Model and BuyBtn then move through and pay for cars,
 * while othermenuopen commits the browsed car into "Car". Update polls "Sounds" every frame, so
 * SoundOn and SoundOff only write the key, and the icons and volume follow on the next frame.
 */
using UnityEngine;


using UnityEngine.UI;



        public class MenuManger : MonoBehaviour {

    public static bool txt_bool = true;



    /// <summary>
    /// One entry per selectable car. The index is the value stored in "Car" and "CarSelected",
    /// which InstentiatePlayer also uses to pick from its own prefab array.
    /// </summary>
    public GameObject[] Models;

    public GameObject Model;

	int Length_Model;

    int i_Model;

    int Cur_Model;

    public static AsyncOperation async2=null;

    public static bool sound_bool = true;



    public Menu1 CurrentMenu;

    public Menu1 loading;

	public GameObject LockImage;

	public GameObject AcceptBtn;

	public GameObject LockGun;

	public GameObject AcceptGun;

	public GameObject[] GraphicArray;

	public GameObject soundOn;

	public GameObject soundOff;

	public Text WorthText;

	public Text sound;

	public string[] dayNight;



	public string[] dis;

	public Text txtDis;

	void Awake()

	{

		// Runs only while the "Quality" key is missing; writing the key makes later launches skip
		// this default of level 2.
		if (!PlayerPrefs.HasKey ("Quality")) {

			QualitySettings.SetQualityLevel (2,true);

			PlayerPrefs.SetInt ("Quality", 0);

		

			Debug.Log ("qualtiy ");

		}

	}

	public Text ObjectiveText;

    public void Start()

    {

		PlayerPrefs.SetInt ("Sounds", 1);

		// GetInt returns 0 for a missing key, so this first-run seed runs until "OnceOnly" is
		// written. It gives 2000 cash, makes the first model owned and selects mission 0, the first.
		if(PlayerPrefs.GetInt("OnceOnly") == 0)

		{

			PlayerPrefs.SetInt ("Cash",2000);

			PlayerPrefs.SetInt (Models [0].name,1);

			PlayerPrefs.SetInt ("MissionSelected",0);

			PlayerPrefs.SetInt ("OnceOnly", 1);

		}

		// Writes DayNight0, DayNight1 and so on: 1 for entries exactly equal to "Day" and 0 for
		// all others. For example, {"Day","Night"} gives DayNight0=1 and DayNight1=0.
		for (int i = 0; i < dayNight.Length; i++) {

			if (dayNight [i] == "Day") {

				Debug.Log (dayNight [i]);

				PlayerPrefs.SetInt ("DayNight" + i, 1);

			

			} else {

				Debug.Log (dayNight [i]);

				PlayerPrefs.SetInt ("DayNight" + i, 0);

			}

		}

					

		async2 = null;

		// Time.timeScale is global and survives scene loads, so it is set back to normal speed
		// here.
		Time.timeScale = 1;

        ShowMenu(CurrentMenu);

   



       Length_Model = Models.Length;

		// Browsing starts at the confirmed car. If "Car" is outside the Models range, the loop
		// below leaves every model hidden.
		PlayerPrefs.SetInt ("CarSelected", PlayerPrefs.GetInt ("Car"));

		Cur_Model = PlayerPrefs.GetInt("Car");

       Debug.Log(PlayerPrefs.GetInt("Car"));

        i_Model = 0;



        while (i_Model < Length_Model)

        {

            if (i_Model == PlayerPrefs.GetInt("Car"))

            {

                Models[i_Model].SetActive(true);

            }

            else

                Models[i_Model].SetActive(false);



            i_Model++;

        }



		for (int i = 0; i < GraphicArray.Length; i++) {

			if (i == PlayerPrefs.GetInt ("MissionSelected")) {

				GraphicArray [i].SetActive (true);

			} else {

				GraphicArray [i].SetActive (false);

			}

		}

		WorthText.text = "EQUIPPED";

		// Mission texts come from the component on the object tagged "dis". This must run before
		// Level_selected, which indexes dis.
		this.dis = GameObject.FindWithTag ("dis").GetComponent<dis>().discription;

		Level_selected (PlayerPrefs.GetInt ("MissionSelected"));



    }



	void Update(){

		// Values other than 0 or 1 leave both icons and the volume as they were.
		if (PlayerPrefs.GetInt ("Sounds") == 1) {

			soundOn.SetActive (true);  soundOff.SetActive (false); AudioListener.volume = 1;



		} else if (PlayerPrefs.GetInt ("Sounds") == 0) {

			soundOff.SetActive (true);  soundOn.SetActive (false); AudioListener.volume = 0;

		}

	}



    public void Next_Model()

    {

		// Clamped at the last index: with 3 models and Cur_Model at 2, nothing moves, but the lock
		// state and the model shown are still refreshed. "CarSelected" moves in step with
		// Cur_Model.
		if (Cur_Model < Length_Model-1) {

			Cur_Model++;

			PlayerPrefs.SetInt ("CarSelected", PlayerPrefs.GetInt ("CarSelected") + 1);

			Debug.Log (PlayerPrefs.GetInt ("CarSelected"));

		}

		// A model counts as owned when the key named after its GameObject holds 1. An unowned
		// model shows its ModelSpecs.Worth and the lock instead of the accept button.
		if (PlayerPrefs.GetInt (Models [Cur_Model].name) == 1) {

			AcceptGun.SetActive (true);

			LockGun.SetActive (false);

			WorthText.text = "EQUIPPED";

			Debug.Log ("EQUIPPED");

		} else {

			WorthText.text = Models [Cur_Model].GetComponent<ModelSpecs> ().Worth.ToString ();

			AcceptGun.SetActive (false);

			LockGun.SetActive (true);

			Debug.Log (" not EQUIPPED");

		}



        Debug.Log("Next Model");



        i_Model = 0;



        while (i_Model < Length_Model)

        {

            if (i_Model == Cur_Model)

            {

                Models[i_Model].SetActive(true);

            }

            else

                Models[i_Model].SetActive(false);



            i_Model++;

        }



    }



	public void FacbeookShare(){}



	public void TwitterShare(){}



    public void Prev_Model()

    {

		// Works like Next_Model, but is clamped at index 0.
		if (Cur_Model > 0) {

			Cur_Model--;

			PlayerPrefs.SetInt ("CarSelected", PlayerPrefs.GetInt ("CarSelected") - 1);

			Debug.Log (PlayerPrefs.GetInt ("CarSelected"));

		}

		if (PlayerPrefs.GetInt (Models [Cur_Model].name) == 1) {

			AcceptGun.SetActive (true);

			LockGun.SetActive (false);



			WorthText.text = "EQUIPPED";

		} else {

			AcceptGun.SetActive (false);

			LockGun.SetActive (true);

			WorthText.text = Models [Cur_Model].GetComponent<ModelSpecs> ().Worth.ToString ();

		}



        i_Model = 0;



        while (i_Model < Length_Model)

        {

            if (i_Model == Cur_Model)

            {

                Models[i_Model].SetActive(true);

            }

            else

                Models[i_Model].SetActive(false);



            i_Model++;

        }



    }



	public void BuyBtn(){

		// Buys only when Cash covers Worth; for example, 2000 cash and a Worth of 1500 leaves 500,
		// and otherwise nothing changes. Buying does not equip the car, because "Car" is written
		// only by othermenuopen.
		if (PlayerPrefs.GetInt ("Cash") >= Models [Cur_Model].GetComponent<ModelSpecs> ().Worth) {

			PlayerPrefs.SetInt (Models [Cur_Model].name, 1);

			PlayerPrefs.SetInt ("Cash",PlayerPrefs.GetInt ("Cash") - Models [Cur_Model].GetComponent<ModelSpecs> ().Worth );

			LockGun.SetActive (false);

			AcceptGun.SetActive (true);

			WorthText.text = "EQUIPPED";

		}





	}







	public void ShowMenu(Menu1 menu)

    {

        

            // Does nothing while CurrentMenu is null. Otherwise it hides the old menu before
            // showing the new one, so only one stays active.
            if (CurrentMenu != null)

            {

                CurrentMenu.gameObject.SetActive(false);

                CurrentMenu = menu;

                CurrentMenu.gameObject.SetActive(true);

            }

        



    }



    public void Showothermenu(Menu1 menu)

    {

            if (CurrentMenu != null)

            {

            // The previous menu stays visible but is no longer held in CurrentMenu, so a later
            // ShowMenu hides only the new one.
            CurrentMenu = menu;

                CurrentMenu.gameObject.SetActive(true);

            }

       



    }

    public void othermenuopen(Menu1 menu)

    {

        // Commits the browsed car to "Car", which Start copies back into "CarSelected" the next
        // time the menu loads.
        PlayerPrefs.SetInt("Car", PlayerPrefs.GetInt("CarSelected"));

        menu.gameObject.SetActive(true);

    }

    public void OtherMenu(Menu1 othermenu)

    {

            if (othermenu != null)

            {

                othermenu.gameObject.SetActive(false);

            }

        



    }



    public void Load_Level1()

    {

		// Puts the chosen mission's text on the loading screen before the "Envir" scene is loaded
		// through the scene loader.
		txtDis.text = dis [PlayerPrefs.GetInt ("MissionSelected")];

		bl_SceneLoaderUtils.GetLoader.LoadLevel("Envir");



    }



    void level1load()

    {

            // The build index is the mission number plus 2, so mission 0 loads scene index 2.
            async2 = Application.LoadLevelAsync(PlayerPrefs.GetInt("MissionSelected") + 2);

		

	

    }

    public void SoundOn()

    {

        PlayerPrefs.SetInt("Sounds", 0);

	

	}

    public void SoundOff()

    {

        PlayerPrefs.SetInt("Sounds", 1);



	}



	public void Level_selected(int selected){

		for (int i = 0; i < GraphicArray.Length; i++) {

			if (i == selected) {

				GraphicArray [i].SetActive (true);

			} else {

				GraphicArray [i].SetActive (false);

			}

		}

			

		// A mission is unlocked when its index is at most "levelscleared"; with 0 cleared, only
		// mission 0 opens. A locked pick keeps the previous MissionSelected and writes 30 to
		// MissionClicked, which MissionObjectiveText shows as locked.
		if (PlayerPrefs.GetInt ("levelscleared") >= selected) {

			AcceptBtn.SetActive (true);

			LockImage.SetActive (false);

			PlayerPrefs.SetInt ("MissionSelected", selected);

			PlayerPrefs.SetInt ("MissionClicked", selected);

			ObjectiveText.text = dis [PlayerPrefs.GetInt ("MissionSelected")];

		} else {

			AcceptBtn.SetActive (false);

			LockImage.SetActive (true);

			PlayerPrefs.SetInt ("MissionClicked", 30);

			ObjectiveText.text ="This Mission is Locked, so you cannot see the Mission Contents. Clear more levels to see what is coming next";

		}

		// Logs the mission as a one-based level number.
		Debug.Log ("Level" + (PlayerPrefs.GetInt ("MissionSelected") + 1).ToString ());



	}



	public void High_Quality(){



		Debug.Log (Time.time);

		// Quality indices 2, 1 and 0 serve high, medium and low. Passing true applies expensive
		// changes such as anti-aliasing at once.
		QualitySettings.SetQualityLevel (2, true);

		Debug.Log (Time.time);

	}



	public void Med_Quality(){

		Debug.Log (Time.time);

		QualitySettings.SetQualityLevel (1,true);



		Debug.Log (Time.time);

	}

	public void Low_Quality(){





		Debug.Log (Time.time);

		QualitySettings.SetQualityLevel (0,true);





		Debug.Log (Time.time);



	}



	public void Quit(){



		Application.Quit ();



	}



	public void MoreApps(){

		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

	}



	public void RewardVideo(){

	}







}
