using UnityEngine;

public class RotateGlow : MonoBehaviour
{
    Material mat;
    Vector2 rate;
    Vector2 val;

    // Use this for initialization
    void Start()
    {
        mat = GetComponent<Renderer>().material;
        rate = new Vector2(1, 1);
        val = Vector2.zero;
    }

    // Update is called once per frame
    void Update()
    {
        // The offset grows by 0.1 per second on both axes, so a wrapping texture scrolls one full
        // tile every 10 seconds.
        val += rate * Time.deltaTime * 0.1f;
        mat.SetTextureOffset("_MainTex", val);
    }
}
