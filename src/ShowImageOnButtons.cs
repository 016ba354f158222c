/*
 * Start gives the object's Image the picture, leaving it without a sprite where picture is null;
 * other fields are only held.
 */
using UnityEngine.UI;
using UnityEngine;

public class ShowImageOnButtons : MonoBehaviour
{
    public Sprite picture;
    public int characterId;
    public int UpgradeId;
    public ShowSpecificationOfArmyMan specification;
    public int x;
    public GameObject Locked;

    void Start()
    {
        GetComponent<Image>().sprite = picture;
    }
}
