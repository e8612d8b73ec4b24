/*
 * Loads the options menu from PlayerPrefs and applies it: particles, score and coin display,
 * sound, particle background, its connections and control sensitivity. Each flag is stored as 0
 * for on and 1 for off, so a missing key, which GetInt reads as 0, means on. Start applies the
 * stored flags and sets the toggles to match. Update only refreshes the ON/OFF labels and keeps a
 * few dependent settings in line. Set reads the toggles, applies them and saves every flag.
 */
using UnityEngine;

using UnityEngine.UI;



public class Settings : MonoBehaviour

{

	public Toggle sound;

	public Toggle backgroundConnections;

	public Toggle backgroundSet;
	public Toggle gamePlay;
	public Toggle gameParticle;

	public RectTransform controller;

	public Slider sensitivitySettings;

	public Text soundStatus;

	public Text connectionsStatus;

	public Text backroundStatus;

	public Text gameplayStatus;
	public Text gameParticleStatus;

	public GameObject score;

	public GameObject score2;

	public GameObject score3;

	public GameObject coins;

	public GameObject[] particles;

	public GameObject player;

	public GameObject bg;

	/// <summary>
	/// When true, Start wipes every PlayerPrefs key, so coins, the "_rec" record and power-up
	/// durations are cleared too, before the flags below are written.
	/// </summary>
	public bool deleteData;


	private bool bg_Setting = true;
	private int saveSound;

	private int saveConnections;

	private int saveBackground;

	private int saveGamePlay;

	private int saveGameParticle;


	private void Start()

	{
		Input.multiTouchEnabled = false;

		if (deleteData)

		{

			PlayerPrefs.DeleteAll();

			// Four flags are saved as 1, which means off. saveGameParticle is saved with whatever
			// the field holds, which on a fresh component is 0, meaning on.
			this.saveSound = 1;

			this.saveConnections = 1;

			this.saveBackground = 1;

			this.saveGamePlay = 1;

			PlayerPrefs.SetInt("saveSound", this.saveSound);

			PlayerPrefs.SetInt("saveBackground", this.saveBackground);

			PlayerPrefs.SetInt("saveConnections", this.saveConnections);

			PlayerPrefs.SetInt("saveGameplay", this.saveGamePlay);

			PlayerPrefs.SetInt("saveGameParticle", this.saveGameParticle);
		}



		saveSound = PlayerPrefs.GetInt("saveSound");

		saveConnections = PlayerPrefs.GetInt("saveConnections");

		saveBackground = PlayerPrefs.GetInt("saveBackground");

		saveGamePlay = PlayerPrefs.GetInt("saveGameplay");

		saveGameParticle = PlayerPrefs.GetInt("saveGameParticle");

		// The controller's particleOn and collisionOn on every listed particle object follow the
		// same flag. An empty particles array simply skips the loops.
		if (saveGameParticle == 0)
		{
			player.GetComponent<PlayerController>().particleOn = true;
			for (int i = 0; i < particles.Length; i++)
			{
				particles[i].GetComponent<BlockParticleColor>().collisionOn = true;
			}
			gameParticle.isOn = true;

		}
		else
		{
			for (int i = 0; i < particles.Length; i++)
			{
				particles[i].GetComponent<BlockParticleColor>().collisionOn = false;
			}
			player.GetComponent<PlayerController>().particleOn = false;
			gameParticle.isOn = false;
		}

		if (this.saveGamePlay == 0)

		{

			this.score.SetActive(true);

			this.score2.SetActive(true);

			this.score3.SetActive(true);

			this.coins.SetActive(true);

			this.gamePlay.isOn = true;

		}

		else

		{

			this.score.SetActive(false);

			this.score2.SetActive(false);

			this.score3.SetActive(false);

			this.coins.SetActive(false);

			this.gamePlay.isOn = false;

		}



		if (this.saveSound == 0)

		{

			base.gameObject.GetComponent<GameManagerScript>().soundOn = true;

			this.player.GetComponent<PlayerController>().soundOn = true;

			this.sound.isOn = true;

		}

		else

		{

			base.gameObject.GetComponent<GameManagerScript>().soundOn = false;

			this.player.GetComponent<PlayerController>().soundOn = false;

			this.sound.isOn = false;

		}



		if (this.saveBackground == 0)

		{

			this.bg.SetActive(true);
			this.backgroundSet.isOn = true;
			bg_Setting = true;

		}

		else

		{

			this.bg.SetActive(false);
			this.backgroundSet.isOn = false;
			bg_Setting = false;
		}



		// Connections can be on only while the background is on. bg_Setting carries the background
		// result into this test, so a stored 0 with the background off still turns them off.
		if (this.saveConnections == 0 && bg_Setting)

		{

			this.bg.GetComponent<ParticleBackground>().connections = true;

			this.backgroundConnections.isOn = true;

		}

		else

		{

			this.bg.GetComponent<ParticleBackground>().connections = false;

			this.backgroundConnections.isOn = false;

		}



		// A stored sensitivity of 0, including a missing key, leaves the slider and controller
		// scale as set in the scene. Otherwise the value becomes the controller's x scale, e.g.
		// 1.5 makes it one and a half times as wide.
		if (PlayerPrefs.GetFloat("saveSensitivity") != 0f)

		{

			this.sensitivitySettings.value = PlayerPrefs.GetFloat("saveSensitivity");

			this.controller.localScale = new Vector3(this.sensitivitySettings.value, this.controller.localScale.y, this.controller.localScale.z);

		}
	}




	private void Update()

	{
		if (gameParticle.isOn)
		{
			gameParticleStatus.text = "ON";
		}
		else
		{
			gameParticleStatus.text = "OFF";
		}

		// With the score display saved as off, score2 is hidden again on any frame it is active.
		// The test uses the saved flag rather than the toggle, so it follows the last Start or
		// Set.
		if (this.score2.activeSelf && saveGamePlay == 1)
		{
			this.score2.SetActive(false);
		}

		if (this.backgroundSet.isOn)

		{

			this.backroundStatus.text = "ON";



		}

		else

		{
			// Turning the background toggle off forces the connections toggle off in the same
			// frame, the same rule Start and Set apply.
			this.backgroundConnections.isOn = false;
			this.connectionsStatus.text = "OFF";

			this.backroundStatus.text = "OFF";

		}



		if (this.backgroundConnections.isOn)

		{

			this.connectionsStatus.text = "ON";

		}

		else

		{
			this.connectionsStatus.text = "OFF";

		}



		if (this.sound.isOn)

		{

			this.soundStatus.text = "ON";

		}

		else

		{

			this.soundStatus.text = "OFF";

		}



		if (this.gamePlay.isOn)

		{

			this.gameplayStatus.text = "ON";

		}

		else

		{

			this.gameplayStatus.text = "OFF";

		}
	}



	/// <summary>
	/// Commits the menu: each section applies its toggle, then saves its flag. The background
	/// section must run before connections because it updates bg_Setting, which the connections
	/// test reads.
	/// </summary>
	public void Set()

	{

		if (this.gameParticle.isOn)
		{
			for (int i = 0; i < particles.Length; i++)
			{
				particles[i].GetComponent<BlockParticleColor>().collisionOn = true;
			}
			this.saveGameParticle = 0;
			player.GetComponent<PlayerController>().particleOn = true;
			PlayerPrefs.SetInt("saveGameParticle", this.saveGameParticle);
		}
		else
		{
			for (int i = 0; i < particles.Length; i++)
			{
				particles[i].GetComponent<BlockParticleColor>().collisionOn = false;
			}
			this.saveGameParticle = 1;
			player.GetComponent<PlayerController>().particleOn = false;

			PlayerPrefs.SetInt("saveGameParticle", this.saveGameParticle);
		}


		if (this.gamePlay.isOn)

		{

			this.score.SetActive(true);

			this.score2.SetActive(true);

			this.score3.SetActive(true);

			this.coins.SetActive(true);

			this.saveGamePlay = 0;

			PlayerPrefs.SetInt("saveGameplay", this.saveGamePlay);

		}

		else

		{

			this.score.SetActive(false);

			this.score2.SetActive(false);

			this.score3.SetActive(false);

			this.coins.SetActive(false);

			this.saveGamePlay = 1;

			PlayerPrefs.SetInt("saveGameplay", this.saveGamePlay);

		}



		if (this.sound.isOn)

		{

			base.GetComponent<GameManagerScript>().soundOn = true;

			this.player.GetComponent<PlayerController>().soundOn = true;

			this.saveSound = 0;

			PlayerPrefs.SetInt("saveSound", this.saveSound);

		}

		else

		{

			base.GetComponent<GameManagerScript>().soundOn = false;

			this.player.GetComponent<PlayerController>().soundOn = false;

			this.saveSound = 1;

			PlayerPrefs.SetInt("saveSound", this.saveSound);

		}



		if (this.backgroundSet.isOn)

		{

			this.bg.SetActive(true);

			this.saveBackground = 0;
			bg_Setting = true;

			PlayerPrefs.SetInt("saveBackground", this.saveBackground);

		}

		else

		{

			this.bg.SetActive(false);
			this.saveBackground = 1;
			bg_Setting = false;
			PlayerPrefs.SetInt("saveBackground", this.saveBackground);

		}



		if (this.backgroundConnections.isOn && bg_Setting)

		{

			this.bg.GetComponent<ParticleBackground>().connections = true;

			this.saveConnections = 0;

			PlayerPrefs.SetInt("saveConnections", this.saveConnections);

		}

		else

		{

			this.bg.GetComponent<ParticleBackground>().connections = false;

			this.saveConnections = 1;

			PlayerPrefs.SetInt("saveConnections", this.saveConnections);

		}



		// Sensitivity is saved and then read back to scale the controller, so after Set the saved
		// value and the x scale always match.
		PlayerPrefs.SetFloat("saveSensitivity", this.sensitivitySettings.value);

		this.controller.localScale = new Vector3(PlayerPrefs.GetFloat("saveSensitivity"), this.controller.localScale.y, this.controller.localScale.z);
	}
}
