// Replacement for the Edy's Vehicle Physics plug-in (EVP): a plain car model driven by steer, throttle and brake inputs.
using UnityEngine;

namespace EVP
{
    public class VehicleController : MonoBehaviour
    {
        public float steerInput;
        public float throttleInput;   // negative drives backwards
        public float brakeInput;

        private const float MaxAcceleration = 5f;   // m/s² at full throttle
        private const float MaxBraking = 10f;       // m/s² at full brake
        private const float TopSpeed = 15f;         // m/s, either way
        private const float TurnPerMetre = 10f;     // degrees of yaw per metre at full steer

        private float m_Speed;

        // Signed, m/s.
        public float speed
        {
            get { return m_Speed; }
        }

        void FixedUpdate()
        {
            float dt = Time.deltaTime;
            float steer = Mathf.Clamp(steerInput, -1f, 1f);
            float throttle = Mathf.Clamp(throttleInput, -1f, 1f);
            float brake = Mathf.Clamp01(brakeInput);

            m_Speed += throttle * MaxAcceleration * dt;
            m_Speed = Mathf.Clamp(m_Speed, -TopSpeed, TopSpeed);

            // The brake slows the car toward standstill, never past it.
            float slow = brake * MaxBraking * dt;
            if (Mathf.Abs(m_Speed) <= slow)
                m_Speed = 0f;
            else
                m_Speed -= m_Speed > 0f ? slow : -slow;

            Rigidbody body = GetComponent<Rigidbody>();
            if (body != null)
                m_Speed *= Mathf.Clamp01(1f - body.drag * dt);

            // Turning grows with the distance covered, so a car at rest does not turn.
            float yaw = steer * TurnPerMetre * m_Speed * dt;
            transform.rotation = transform.rotation * Quaternion.Euler(0f, yaw, 0f);
            transform.position = transform.position + transform.forward * (m_Speed * dt);
        }
    }

    // The engine sound of the vehicle; the scripts only fetch it.
    public class VehicleAudio : MonoBehaviour
    {
    }
}
