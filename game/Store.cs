using UnityEngine;




/// <summary>
/// Handlers for six store buttons. Every body is empty, so clicks have no effect.
/// </summary>
public class Store : MonoBehaviour {



	// Use this for initialization

	void Start () {

		

	}

	

	// Update is called once per frame

	void Update () {

		

	}



	public void Buy1(){

		

	}

	public void Buy2(){

		

	}

	public void Buy3(){

		

	}

	public void Buy4(){

		

	}

	public void Buy5(){

		

	}



	public void Buy6(){

		

	}







}
