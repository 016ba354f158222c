using System.Collections.Generic;
using UnityEngine;

public class InstantiateButtons : MonoBehaviour
{
    public CharacterTypes type;
    public List<int> index;
    public GameObject ButtonPrefab;
    public int NumberOfButtons;

    /// <summary>
    /// Instantiates ButtonPrefab NumberOfButtons times as children of this panel and returns them.
    /// </summary>
    public List<GameObject> InitiateObjects()
    {
        List<GameObject> Objs = new List<GameObject>();
        for (int i = 0; i < NumberOfButtons; i++)
        {
            Objs.Add(Instantiate(ButtonPrefab, transform));
        }
        return Objs;
    }
}
