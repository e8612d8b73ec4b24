using UnityEngine;

public class ParticleBackground : MonoBehaviour
{
    public bool connections;
}
