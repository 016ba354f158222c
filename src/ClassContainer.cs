/*
 * A script with no members; only its presence on an object is observable.
 */
using UnityEngine;

public class ClassContainer : MonoBehaviour
{
}
