/*
 * Holds the splash screen, then loads the Sample scene after twelve seconds, or at once when
 * gotoscene1 is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class Splash : MonoBehaviour {

	void Start () {
		StartCoroutine (loadScene());
		
	}

	
	// Update is called once per frame
	void Update () {

	}

	public void gotoscene1()
	{
		Application.LoadLevel ("Sample");
	}

	IEnumerator loadScene()
	{
		// Counts scaled game time, so a zero Time.timeScale would keep the splash up indefinitely.
		yield return new WaitForSeconds (12);
		Application.LoadLevel ("Sample");

	}

}
