/*
 * A script with no members, referenced by each army button's specification field.
 */
using UnityEngine;

public class ShowSpecificationOfArmyMan : MonoBehaviour
{
}
