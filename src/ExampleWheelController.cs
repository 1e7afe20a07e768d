/*
 * Spins the attached rigidbody about its local X axis while Up or Down is held, and passes that
 * spin to a material float. Up adds negative X spin, and negative spin yields a positive motion
 * amount.
 */
using UnityEngine;

public class ExampleWheelController : MonoBehaviour
{
    public float acceleration;

    public Renderer motionVectorRenderer;

    private Rigidbody m_Rigidbody;

    void Start()
    {
        m_Rigidbody = GetComponent<Rigidbody>();
        // Raised so the spin can reach 100, the divisor used below for the motion amount.
        m_Rigidbody.maxAngularVelocity = 100.0f;
    }

    void Update()
    {

        if (Input.GetKey(KeyCode.UpArrow))
        {
            // VelocityChange ignores mass, and because this runs in Update, each rendered frame
            // adds acceleration again.
            m_Rigidbody.AddRelativeTorque(new Vector3(-1.0f * acceleration, 0.0f, 0.0f), ForceMode.VelocityChange);
        }
        else if (Input.GetKey(KeyCode.DownArrow))
        {
            m_Rigidbody.AddRelativeTorque(new Vector3(1.0f * acceleration, 0.0f, 0.0f), ForceMode.VelocityChange);
        }

        // Example: an X angular velocity of -20 gives 0.2. The clamp caps the shader value at
        // ±0.25, which is reached at 25.
        float motionAmount = -m_Rigidbody.angularVelocity.x / 100.0f;

        if (motionVectorRenderer)
        {
            motionVectorRenderer.material.SetFloat(Uniforms._MotionAmount, Mathf.Clamp(motionAmount, -0.25f, 0.25f));
        }
    }

    static class Uniforms
    {
        internal static readonly int _MotionAmount = Shader.PropertyToID("_MotionAmount");

    }

}
