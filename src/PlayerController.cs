using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public float speed;
    public Vector3 moving;
    public bool shield;
    public bool particleOn, soundOn;
}
