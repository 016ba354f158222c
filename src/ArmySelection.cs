/*
 * Drives army-class selection: ShowClass hides every armyClass entry first, so the chosen one
 * stays visible even when it is in that array.
 */
using UnityEngine.EventSystems;
using UnityEngine;


public class ArmySelection : MonoBehaviour
{
    public GameObject[] armyClass;
    public GameObject HighlightedImage;
    public void ShowClass(GameObject showingClass)
    {
        for (int i = 0; i < armyClass.Length; i++)
        {
            armyClass[i].SetActive(false);
        }
        showingClass.SetActive(true);

    }

    public void SwitchHighlighted()
    {

        // Moves the highlight under the currently selected UI object and zeroes its offsets, so
        // its edges sit on its anchors inside that button.
        HighlightedImage.transform.parent = EventSystem.current.currentSelectedGameObject.transform;
        HighlightedImage.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        HighlightedImage.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
    }

}
