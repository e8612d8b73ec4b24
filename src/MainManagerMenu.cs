using UnityEngine;

public class MainManagerMenu : MonoBehaviour
{
    public bool inGamePlay, inMenu, notEnought, internetError;
}
