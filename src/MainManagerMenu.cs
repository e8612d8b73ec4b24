using UnityEngine;

/// <summary>
/// The phone's back key on the menus, read from the flags that the other scripts set: it closes
/// the not-enough popup or the internet error first, else it goes back to the main menu. During a
/// run it does nothing.
/// </summary>
public class MainManagerMenu : MonoBehaviour
{
    public bool inGamePlay, inMenu, notEnought, internetError;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (notEnought)
            {
                // The shop under the popup stays open; the next back leaves it.
                gameObject.GetComponent<GameManagerScript>().NotEnoughContinue();
                notEnought = false;
                inMenu = false;
            }
            else if (internetError)
            {
                gameObject.GetComponent<LeaderboardScript>().CloseError();
                internetError = false;
            }
            else if (!inGamePlay && !inMenu)
            {
                gameObject.GetComponent<GameManagerScript>().BackFromMenu();
                inMenu = true;
            }
        }
    }
}
