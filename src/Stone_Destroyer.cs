using UnityEngine;

/// <summary>
/// Marks an object that holds obstacles; ObjectSide_Status looks it up in its parents.
/// </summary>
public class Stone_Destroyer : MonoBehaviour {
}
