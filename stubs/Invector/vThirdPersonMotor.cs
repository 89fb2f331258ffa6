// Stand-in for the third-party third-person controller's motor, which no registry serves: its
// object falls under gravity until it rests on the ground plane y = 0.
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonMotor : MonoBehaviour
    {
        public bool isGrounded;
        float fallSpeed;

        void Update()
        {
            Vector3 position = transform.position;
            if (position.y > 0)
            {
                fallSpeed += 9.81f * Time.deltaTime;
                position.y = System.Math.Max(0, position.y - fallSpeed * Time.deltaTime);
                transform.position = position;
            }
            else
            {
                fallSpeed = 0;
            }
            isGrounded = position.y <= 0;
        }
    }
}
