/*
 * Each time the object is enabled, waits two seconds, then shows Image3 and Image4 and hides
 * Image2 and Image1, so re-enabling repeats the swap.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActiveObjs : MonoBehaviour {

    public GameObject Image1;
    public GameObject Image2;
    public GameObject Image3;
    public GameObject Image4;

    private void OnEnable()
    {
        StartCoroutine(ActiveAfterTime(2));

    }

    IEnumerator ActiveAfterTime(float time)
    {

        yield return new WaitForSeconds(time);
        Image3.SetActive(true);
        Image4.SetActive(true);
        Image2.SetActive(false);
        Image1.SetActive(false);
    }
}
