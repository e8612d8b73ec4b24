using UnityEngine;

/// <summary>
/// Moves the player up the lane and handles what it touches: the blocks and scorers of the two
/// rows, coins and power-ups. The rows, the game manager and the number are PlayerManager's.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public float speed;

    // The player's position, written to its transform every frame.
    public Vector3 moving;

    public bool shield;
    public bool particleOn, soundOn;

    public AudioClip hitScore;
    public GameObject crashParticle;

    private PlayerManager playerManager;

    void Start()
    {
        playerManager = GetComponent<PlayerManager>();
        moving = transform.position;
    }

    void Update()
    {
        GameManagerScript gameManager = playerManager.gameManager.GetComponent<GameManagerScript>();
        if (gameManager.isGame)
        {
            // A run starts with an empty number; the first row's numbers give the player its number.
            if (playerManager.number.text == string.Empty)
            {
                playerManager.barricade.GetComponent<Barricade>().GenerateRandom();
            }
            moving.x = gameManager.controller.value;
            moving.y += speed * Time.deltaTime;
        }
        transform.position = moving;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        Barricade barricade = playerManager.barricade.GetComponent<Barricade>();
        Barricade2 barricade2 = playerManager.barricade2.GetComponent<Barricade2>();

        if (collision.CompareTag("ObjectInBarricade"))
        {
            int index = System.Array.IndexOf(barricade.Blocks, collision.gameObject);
            string blockNumber = index >= 0 ? barricade.numbers[index] : barricade2.numbers[System.Array.IndexOf(barricade2.Blocks, collision.gameObject)];
            // The block with the player's number, or any block under the shield, lets the player through.
            if (blockNumber == playerManager._number || shield)
            {
                collision.gameObject.SetActive(false);
            }
            else
            {
                GameOver();
            }
        }
        else if (collision.gameObject == barricade.scorer)
        {
            RowPassed();
            barricade.NewPosition();
            barricade2.GenerateRandom();
            playerManager.gameManager.GetComponent<Generator>().GenerateSet();
        }
        else if (collision.gameObject == barricade2.scorer)
        {
            RowPassed();
            barricade2.NewPosition();
            barricade.GenerateRandom();
            playerManager.gameManager.GetComponent<Generator>().GenerateSet();
        }
        else if (collision.GetComponent<Point>() != null)
        {
            playerManager.gameManager.GetComponent<PointsSystem>().IncreasePoints();
            playerManager.gameManager.GetComponent<ChallengeSystem>().CoinsIncrement();
            playerManager.gameManager.GetComponent<GameManagerScript>().CoinSound();
            Destroy(collision.gameObject);
        }
        else if (collision.CompareTag("magnet") || collision.CompareTag("x2") || collision.CompareTag("Shield") || collision.CompareTag("bomb"))
        {
            if (collision.CompareTag("magnet"))
            {
                playerManager.Magnet();
            }
            else if (collision.CompareTag("x2"))
            {
                playerManager.X2Power();
            }
            else if (collision.CompareTag("Shield"))
            {
                playerManager.Shield();
            }
            // The bomb clears the blocks and removes itself in BombScript.
            playerManager.gameManager.GetComponent<ChallengeSystem>().PowerUpsIncrement();
            if (!collision.CompareTag("bomb"))
            {
                Destroy(collision.gameObject);
            }
        }
    }

    private void RowPassed()
    {
        playerManager.gameManager.GetComponent<Score>().ScoreIncrement();
        if (soundOn)
        {
            GetComponent<AudioSource>().PlayOneShot(hitScore);
        }
    }

    private void GameOver()
    {
        if (particleOn)
        {
            Destroy(Instantiate(crashParticle, transform.position, Quaternion.identity), 2f);
        }
        GameManagerScript gameManager = playerManager.gameManager.GetComponent<GameManagerScript>();
        gameManager.GameOverSound();
        playerManager.GameOver();
        playerManager.gameManager.GetComponent<Score>().GameOver();
        playerManager.gameManager.GetComponent<PointsSystem>().GameOver();
        gameManager.GameOverScreen();

        // The player and its controls stop until PlayerManager's Continue or Restart.
        playerManager.controlls.SetActive(false);
        gameObject.SetActive(false);
    }
}
