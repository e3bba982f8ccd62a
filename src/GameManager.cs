using UnityEngine;

// Race result, read by the race and the chase camera.
public class GameManager : MonoBehaviour
{
	public static bool GameOver, LevelCleared;
}
