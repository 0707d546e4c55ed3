using UnityEngine;

/// <summary>
/// Thunder of the storm weather; UniStorm enables it only in the warm thunderstorm.
/// </summary>
[System.Serializable]
public class UniStormThunder_JS : MonoBehaviour {
}
