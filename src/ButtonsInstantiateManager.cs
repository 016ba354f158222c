/*
 * Fills the character buttons at startup. Each InstantiateButtons panel creates its button
 * objects. Each button's ShowImageOnButtons then gets a character ID, an upgrade ID, the shared
 * specification reference and an icon sprite loaded from Resources at Army/ID/Icon/ID. Regular
 * panels look IDs up in SaveData.CharacterIDs through the panel's index list, while the Epic panel
 * reads SaveData.EpicCharacters by button position.
 */
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;

public class ButtonsInstantiateManager : MonoBehaviour
{
    public InstantiateButtons[] AllPanels;
    public ShowSpecificationOfArmyMan specification;
    public GameObject Locked;

 
    private List<int> indices;
    private List<GameObject> Objs;
    private ClassContainer Container;
    int ID;
    int Uid;
    void Start()
    {
        Container = GetComponent<ClassContainer>();

        for (int i = 0; i < AllPanels.Length; i++)
        {
            Objs = AllPanels[i].InitiateObjects();
            // indices[j] maps button j to a slot in CharacterIDs, so the list needs at least as
            // many entries as objects created.
            indices = AllPanels[i].index;

            for (int j = 0; j < Objs.Count; j++)
            {

                if (AllPanels[i].type != CharacterTypes.Epic)
                {
                    ID = SaveData.Instance.CharacterIDs[indices[j]].CharacterID;
                    Uid = SaveData.Instance.CharacterIDs[indices[j]].UpgradeID;

                    Objs[j].GetComponent<ShowImageOnButtons>().picture = Resources.Load<Sprite>("Army/" + ID + "/Icon/" + ID);
                    Objs[j].GetComponent<ShowImageOnButtons>().characterId = ID;
                    Objs[j].GetComponent<ShowImageOnButtons>().UpgradeId = Uid;
                    Objs[j].GetComponent<ShowImageOnButtons>().specification = specification;
                }
                else if (AllPanels[i].type == CharacterTypes.Epic)
                {
                    // Epic buttons use their position j directly, store it as x, get upgrade 0 and
                    // also receive the Locked object.
                    ID = SaveData.Instance.EpicCharacters[j].CharacterID;
                    Objs[j].GetComponent<ShowImageOnButtons>().picture = Resources.Load<Sprite>("Army/" + ID + "/Icon/" + ID);
                    Objs[j].GetComponent<ShowImageOnButtons>().characterId = ID;
                    Objs[j].GetComponent<ShowImageOnButtons>().UpgradeId = 0;
                    Objs[j].GetComponent<ShowImageOnButtons>().x = j;
                    Objs[j].GetComponent<ShowImageOnButtons>().specification = specification;
                    Objs[j].GetComponent<ShowImageOnButtons>().Locked = Locked;
                }
            }
        }


    }
}
