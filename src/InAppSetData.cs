/*
 * Holds an object reference and a type string as serialized fields, with no behaviour.
 */
using UnityEngine;

public class InAppSetData : MonoBehaviour
{
    [SerializeField]
    GameObject this_obj;

    [SerializeField]
    string checkType = string.Empty;

}
