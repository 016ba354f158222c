/*
 * Runs a short slow-motion shot. SetTarget hides the main camera and controls and sets time scale
 * to 0.2. ResetTimer then restores both and normal speed and hides ActionObj. Update keeps this
 * camera aimed at Target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;


public class ActionCamera : MonoBehaviour 
{
    public Transform Target;
    public GameObject MainCameraObj;
    public CanvasGroup PlayerControls;
    public GameObject ActionObj;

    void Update()
    {
        if (Target)
        {
            transform.LookAt(Target);
        }
    }

    public void SetTarget(Transform target)
    {
        Target = target;
        MainCameraObj.SetActive(false);
        ToggleControls(false);
        Time.timeScale = 0.2f;
        StartCoroutine(ResetTimer());


       
    }

    IEnumerator ResetTimer()
    {
        // WaitForSeconds counts scaled time, so at 0.2 scale this 0.8 wait lasts about 4 real
        // seconds.
        yield return new WaitForSeconds(0.8f);
        MainCameraObj.SetActive(true);
        ToggleControls(true);
        Time.timeScale = 1;
        ActionObj.SetActive(false);
    }
    public void ToggleControls(bool State)
    {
        if (State == true) { PlayerControls.alpha = 1; }
        PlayerControls.interactable = State;
        PlayerControls.blocksRaycasts = State;
    }

}
