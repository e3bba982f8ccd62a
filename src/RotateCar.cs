using UnityEngine;

public class RotateCar : MonoBehaviour
{


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Turns about 0.1 degree around y every frame, so at 60 fps it turns about 6° per second
        // and the speed follows the frame rate.
        transform.Rotate(0, 0.099999994f, 0);
    }
}
