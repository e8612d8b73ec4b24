/*
 * Shows the tutorial dialog at start until it has been finished once, as recorded by PlayerPrefs
 * "complete", stepping through the stranky pages one per button click.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

    public GameObject[] stranky;

    public GameObject dialog;

    private int index, save;

    void Start()
    {
        save = PlayerPrefs.GetInt("complete");
        if (save==0)
        {
            dialog.SetActive(true);
        }
    }

	public void OnButtonClick()
    {
        index++;
        // With three pages, the third click pushes index to 3, hiding the last page, closing the
        // dialog and saving 1.
        if (stranky.Length <= index)
        {
            stranky[stranky.Length - 1].SetActive(false);
            dialog.SetActive(false);
            save = 1;
            PlayerPrefs.SetInt("complete",save);
            return;
        }
        stranky[index].SetActive(true);
        stranky[index - 1].SetActive(false);
    }

    public void OpenTutorialAgain()
    {
        index = 0;
        stranky[index].SetActive(true);
        dialog.SetActive(true);
    }
}
