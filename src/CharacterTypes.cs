/// <summary>
/// Character kind of a button panel; an unset InstantiateButtons.type is Normal.
/// </summary>
public enum CharacterTypes
{
    Normal,
    Epic
}
