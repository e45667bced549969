using UnityEngine;

public class NPCAnimation : MonoBehaviour {

    public float m_fAnimationSpeed = 0.35f;

    public void Start()
    {
        foreach (AnimationState state in GetComponent<Animation>())
        {
            state.speed = m_fAnimationSpeed;
        }
    }
}
