/*
 * Holds the player's characters in two arrays and exposes the first SaveData awakened as Instance.
 */
using UnityEngine;

public class SaveData : MonoBehaviour
{
    public static SaveData Instance { get; private set; }

    [System.Serializable]
    public class Character
    {
        public int CharacterID;
        public int UpgradeID;
    }

    public Character[] CharacterIDs;
    public Character[] EpicCharacters;

    private void Awake()
    {
        // A later copy stays but never replaces Instance.
        if (Instance != null)
        {
            return;
        }
        Instance = this;
    }
}
