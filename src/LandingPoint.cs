using UnityEngine;

/// <summary>
/// A landing point of the rescue. The first picks up the patients; the second, once the first is
/// reached, completes the mission.
/// </summary>
public class LandingPoint : MonoBehaviour
{
    public static bool reachedFirstLP, reachedSecondLP;

    public bool second;     // false for the first landing point, true for the second
    public Pause pause;

    void Start()
    {
        reachedFirstLP = false;
        reachedSecondLP = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag != "Player")
            return;

        if (!second)
        {
            reachedFirstLP = true;
        }
        else if (reachedFirstLP)
        {
            reachedSecondLP = true;
            pause.Missioncomplete();
        }
    }
}
