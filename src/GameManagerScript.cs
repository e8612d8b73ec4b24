/*
 * Switches the scene between the main menu, gameplay, game-over, shop and message panels, and
 * passes game events to the player, the barricades and the ChallengeSystem and Shop components on
 * this object. The private start flag lets PlayGame run only once until Restart sets it again.
 * Each PlayGame that runs counts one game start in ChallengeSystem. GameOverScreen picks one of
 * two game-over panels from the player's continueFree flag, while Continue resumes play through
 * PlayerManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManagerScript : MonoBehaviour {

    public GameObject gamePlay;
    public GameObject gameOver;
    public GameObject gameOver2;
    public GameObject mainMenu;
    public GameObject shop;
    public GameObject chalDialog;
    public GameObject notEnough;
    public GameObject playButton;
    public Slider controller;

    public bool isGame;
    public GameObject game;
    public GameObject player;
    public GameObject barricade;
    public GameObject barricade2;
    public GameObject _camera;
    private bool clicked;

    private PlayerManager pManager;
    /// <summary>
    /// The flag is set by Start and Restart and cleared when play begins, so repeated play presses
    /// start only one run.
    /// </summary>
    bool start = true;
    public Animator settingsAnimation;
    public bool soundOn = true;
    

    public AudioClip hitCoin;
    public AudioSource _coin;

    public AudioClip hitGo;
    public AudioSource _go;

    /// <summary>
    /// PlayOneShot lets the clip overlap sounds already playing on that source; nothing plays while
    /// soundOn is false.
    /// </summary>
    public void GameOverSound()
    {
        if (soundOn)
        {
            _go.GetComponent<AudioSource>().PlayOneShot(hitGo);
        }
    }
    public void CoinSound()
    {
        if (soundOn)
        {
            _coin.GetComponent<AudioSource>().PlayOneShot(hitCoin);
        }
    }

    void Start () {
        playButton.SetActive(true);
        start = true;
        chalDialog.SetActive(false);
        gamePlay.SetActive(false);
        gameOver.SetActive(false);
        mainMenu.SetActive(true);
        game.SetActive(true);
        player.SetActive(true);
        barricade.SetActive(false);
        barricade2.SetActive(false);

        // Cached here for GameOverScreen, so player must be assigned before Start runs.
        pManager = player.GetComponent<PlayerManager>();
    }

    // Update is called once per frame
    void Update () {
    }

    public void GameOverScreen()
    {
        // When continueFree is set, gameOver2 is shown instead of the usual game-over panel.
        if (player.GetComponent<PlayerManager>().continueFree)
        {
            gameOver2.SetActive(true);
        }
        else
        {
            gameOver.SetActive(true);
        }
        gamePlay.SetActive(true);
        isGame = false;
        pManager.PowerRestart();
        pManager.RestartBar();
        // Calls the Shop component's Start method again on this object after each game over.
        gameObject.GetComponent<Shop>().Start();
    }

    public void Restart()
    {
        playButton.SetActive(true);
        start = true;
        gameObject.GetComponent<MainManagerMenu>().inGamePlay = false;
        // The camera returns to the origin at z -10, the depth Unity's default camera uses.
        _camera.transform.position = new Vector3(0f, 0f, -10f);
        gamePlay.SetActive(false);
        barricade.SetActive(false);
        barricade2.SetActive(false);
        gameOver.SetActive(false);
        gameOver2.SetActive(false);
        mainMenu.SetActive(true);
        game.SetActive(true);
        player.SetActive(true);
        player.GetComponent<PlayerManager>().Restart();
        barricade.GetComponent<Barricade>().Restart();
        barricade2.GetComponent<Barricade2>().Restart();

        isGame = false;
        player.GetComponent<PlayerManager>().number.text = string.Empty;
    }

    public void PlayGame()
    {
        if (start == true)
        {
            playButton.SetActive(false);
            gamePlay.SetActive(true);
            gameObject.GetComponent<MainManagerMenu>().inGamePlay = true;
            // Counts one start toward the play-count challenge; this runs only while the start
            // flag is open, so each run is counted once.
            gameObject.GetComponent<ChallengeSystem>().StartsIncrement();
            isGame = true;
            gameOver.SetActive(false);
            gameOver2.SetActive(false);
            mainMenu.SetActive(false);
            game.SetActive(true);
            player.SetActive(true);
            barricade.SetActive(true);
            barricade2.SetActive(true);
            // The barricades are placed 11.5 and 23 units above the player, 11.5 units apart.
            barricade.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 11.5f, player.transform.position.z);
            barricade2.transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 23f, player.transform.position.z);
            start = false;
        }
    }

    public void Continue()
    {
        isGame = true;
        gamePlay.SetActive(true);
        gameOver.SetActive(false);
        gameOver2.SetActive(false);
        mainMenu.SetActive(false);
        player.GetComponent<PlayerManager>().Continue();
    }

    public void ShopButton()
    {
        gameObject.GetComponent<MainManagerMenu>().inMenu = false;
        shop.SetActive(true);
        mainMenu.SetActive(false);
    }

    public void BackFromMenu()
    {
        shop.SetActive(false);
        mainMenu.SetActive(true);
    }

    public void NotEnoughContinue()
    {
        notEnough.SetActive(false);
    }
}
