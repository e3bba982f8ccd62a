using UnityEngine;

// Hunt result, set when the sniper bullet's slow motion ends.
public class GamePlayScript : MonoBehaviour
{
	public static bool levelClear, gameOver;
}
