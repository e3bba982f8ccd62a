using UnityEngine;

/// <summary>
/// The player's radar; the overlays only switch it on and off.
/// </summary>
public class RadarSystem : MonoBehaviour
{
}
