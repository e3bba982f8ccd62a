using UnityEngine;

/// <summary>
/// The player's helicopter. W and S throttle the speed within minSpeed..maxSpeed, A and D bank it
/// toward maxAngle and turn it; the bank eases back to 0 when they are released.
/// </summary>
public class HeliController : MonoBehaviour
{
    // Read by the chase camera for its distance and bank.
    public static float currentSpeed, angle;

    public float minSpeed = 0, maxSpeed = 20, acceleration = 10;
    public float maxAngle = 30, turnRate = 2;
    public Animation rotor;

    void Start()
    {
        currentSpeed = minSpeed;
        angle = 0;
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.W))
            currentSpeed += acceleration * Time.deltaTime;
        if (Input.GetKey(KeyCode.S))
            currentSpeed -= acceleration * Time.deltaTime;
        currentSpeed = Mathf.Clamp(currentSpeed, minSpeed, maxSpeed);

        float bank = 0;
        if (Input.GetKey(KeyCode.A))
            bank = -maxAngle;
        else if (Input.GetKey(KeyCode.D))
            bank = maxAngle;
        angle = Mathf.Lerp(angle, bank, Time.deltaTime * 2);

        transform.Rotate(0, angle * turnRate * Time.deltaTime, 0);
        transform.position += transform.forward * currentSpeed * Time.deltaTime;
    }

    public void StopAnimation()
    {
        rotor.Stop();
    }
}
