// Stand-in for two asset-store packages the game uses: the Standard Assets first-person controller
// (RunAxis and m_MouseLook.LookAxis, fed each frame by PlayerController, turn the player and move
// its CharacterController) and the GameManager_Christmas component that FirstScript looks up.
namespace UnityStandardAssets.Characters.FirstPerson
{
    using UnityEngine;

    public class FirstPersonController : MonoBehaviour
    {
        public Vector2 RunAxis;
        public MouseLook m_MouseLook = new MouseLook();
        public float m_WalkSpeed = 5f;

        void Update()
        {
            transform.rotation = transform.rotation * Quaternion.Euler(0, m_MouseLook.LookAxis.x * m_MouseLook.XSensitivity, 0);
            Vector3 move = transform.forward * RunAxis.y + transform.right * RunAxis.x;
            GetComponent<CharacterController>().Move(move * m_WalkSpeed * Time.deltaTime);
        }
    }

    public class MouseLook
    {
        public Vector2 LookAxis;
        /// <summary>Degrees of turn for each pixel of drag.</summary>
        public float XSensitivity = 0.5f;
    }
}

namespace ChristmasLogvillage
{
    public class GameManager_Christmas : UnityEngine.MonoBehaviour
    {
    }
}
