/*
 * Runs the player side of a round. Each frame Update picks a difficulty band from the game
 * manager's score. It pushes number ranges and custom-model flags to both barricades and a speed
 * to the PlayerController, and it drains the active power-up bar. Power-up methods start named
 * coroutines whose expiry calls PowerRestart and then RestartBar. Durations live in PlayerPrefs,
 * so the timer upgrades persist. Continue sets speed to zero and disables the collider, then
 * TimeToContinue and ContinueCollider restore them in that order.
 */
using UnityEngine;

using UnityEngine.UI;

using System.Collections;



public class PlayerManager : MonoBehaviour

{

	private GameObject[] barricades = new GameObject[4];
	public TextMesh number;

	public float playerSpeed;

	public GameObject barricade;
	public GameObject barricade2;
	public GameObject gameManager;

	public GameObject controlls;

	public GameObject shieldEffect;

	public GameObject magneticField;

	public Button continueButton;
	public Button continueAdButton;

	public string _number;

	public float _speed;

	public Animator backX2;

	public Image x2Cooldown;

	private bool _x2cooldown;

	private bool _shieldcooldown;

	private bool _magnetcooldown;

	private float x2timerCooldown = 6f;

	private float shieldtimerCooldown = 6f;
	private float magnettimerCooldown = 9f;

	private bool _continueCountdown;


	public bool continueFree;


	public GameObject x2Icon;
	public GameObject magnetIcon;
	public GameObject shieldIcon;

	/// <summary>
	/// Full magnet duration in seconds, saved as "MagnetTimer". It is also the divisor for the bar
	/// fill, so it must stay above zero, which Start and Magnet ensure by replacing a stored 0 with
	/// 9.
	/// </summary>
	public int magnetTimeleft;

	public int scoreTimeleft;

	public int shieldTimeleft;



	private int obtiznost;



	/// <summary>
	/// A stored 0, which is also what GetInt returns for a missing key, means no upgrade yet. So
	/// the defaults apply: 9 s for the magnet, 6 s for x2 and 6 s for the shield, and each
	/// countdown starts full at its duration.
	/// </summary>
	public void Start()
	{
		#region Get and Set - Power-Ups Time
		magnetTimeleft = PlayerPrefs.GetInt("MagnetTimer");
		magnettimerCooldown = magnetTimeleft;

		scoreTimeleft = PlayerPrefs.GetInt("ScoreTimer");
		x2timerCooldown = scoreTimeleft;

		shieldTimeleft = PlayerPrefs.GetInt("ShieldTimer");
		shieldtimerCooldown = shieldTimeleft;

		if (magnetTimeleft == 0)
		{
			magnetTimeleft = 9;
			magnettimerCooldown = magnetTimeleft;
		}

		if (scoreTimeleft == 0)
		{
			scoreTimeleft = 6;
			x2timerCooldown = scoreTimeleft;
		}

		if (shieldTimeleft == 0)
		{
			shieldTimeleft = 6;
			shieldtimerCooldown = shieldTimeleft;
		}
		#endregion

		_continueCountdown = false;
		controlls.SetActive(true);
		magneticField.SetActive(false);
		number.text = string.Empty;


	}






	/// <summary>
	/// Shows the first barricade's playerNumber on the number label. GetNumber2 does the same from
	/// the second barricade, so whichever was called last decides the text.
	/// </summary>
	public void GetNumber()

	{

		_number = this.barricade.GetComponent<Barricade>().playerNumber;

		this.number.text = this._number;

	}




	public void GetNumber2()

	{

		_number = this.barricade2.GetComponent<Barricade2>().playerNumber;

		this.number.text = this._number;

	}






	#region Get Power-Ups
	/// <summary>
	/// Each upgrade adds 3 s to the stored duration and refills the countdown, e.g. a default 9 s
	/// magnet becomes 12 s, then 15 s. ScoreTimer and ShieldTimer work the same way from 6 s.
	/// </summary>
	public void MagnetTimer()
	{
		magnetTimeleft += 3;
		PlayerPrefs.SetInt("MagnetTimer", magnetTimeleft);
		magnettimerCooldown = magnetTimeleft;
	}

	public void ScoreTimer()
	{
		scoreTimeleft += 3;
		PlayerPrefs.SetInt("ScoreTimer", scoreTimeleft);
		x2timerCooldown = scoreTimeleft;
	}

	public void ShieldTimer()
	{
		shieldTimeleft += 3;
		PlayerPrefs.SetInt("ShieldTimer", shieldTimeleft);
		shieldtimerCooldown = shieldTimeleft;
	}

	#endregion


	/// <summary>
	/// All three bars write the same Image, so when several flags are set the later block wins,
	/// shield over magnet over x2. Fill is remaining over total, e.g. a 6 s shield after 1.5 s
	/// gives 4.5 / 6 = 0.75.
	/// </summary>
	private void Update()

	{
		#region Power-Up Misc
		if (_x2cooldown == true)
		{
			x2timerCooldown -= Time.deltaTime;
			x2Cooldown.fillAmount = x2timerCooldown / scoreTimeleft;
		}

		if (_magnetcooldown == true)
		{
			magnettimerCooldown -= Time.deltaTime;
			x2Cooldown.fillAmount = magnettimerCooldown / magnetTimeleft;
		}

		if (_shieldcooldown == true)
		{
			shieldtimerCooldown -= Time.deltaTime;
			x2Cooldown.fillAmount = shieldtimerCooldown / shieldTimeleft;
		}
		#endregion



		// Bands by score are 0–3, 4–6, 7–8, 9–12, 13–16 and above 16. The first three set fixed
		// ranges on both barricades: 0–10, 0–99 and 20–1000. From 9 on, the barricades derive
		// their range from difficulty index 0, 1 or 2 and spawn custom models.
		if (gameManager.GetComponent<Score>().score <= 3)
		{
			gameManager.GetComponent<Generator>().enableGenerator = true;
			barricade.GetComponent<Barricade>().maxNumberGener = 10;
			barricade.GetComponent<Barricade>().minNumberGener = 0;
			barricade2.GetComponent<Barricade2>().minNumberGener = 0;
			barricade2.GetComponent<Barricade2>().maxNumberGener = 10;
			// Only this band, 13–16 and the top band assign playerSpeed. Bands 4–12 keep the last
			// value, which after a fresh start is the 4.0 set here.
			playerSpeed = 4.0f;
			// While the continue countdown runs, speed must stay 0, so no band overwrites it until
			// TimeToContinue clears _continueCountdown.
			if (_continueCountdown != true)
			{
				base.gameObject.GetComponent<PlayerController>().speed = playerSpeed;
			}

		}



		else if (gameManager.GetComponent<Score>().score > 3 & gameManager.GetComponent<Score>().score <= 6)
		{
			gameManager.GetComponent<Generator>().enableGenerator = true;
			barricade.GetComponent<Barricade>().maxNumberGener = 99;
			barricade.GetComponent<Barricade>().minNumberGener = 0;
			barricade2.GetComponent<Barricade2>().minNumberGener = 0;
			barricade2.GetComponent<Barricade2>().maxNumberGener = 99;
			if (_continueCountdown != true)
			{
				base.gameObject.GetComponent<PlayerController>().speed = playerSpeed;
			}
		}



		else if (gameManager.GetComponent<Score>().score > 6 & gameManager.GetComponent<Score>().score <= 8)
		{
			gameManager.GetComponent<Generator>().enableGenerator = true;
			barricade.GetComponent<Barricade>().minNumberGener = 20;
			barricade.GetComponent<Barricade>().maxNumberGener = 1000;
			barricade2.GetComponent<Barricade2>().minNumberGener = 20;
			barricade2.GetComponent<Barricade2>().maxNumberGener = 1000;
			if (_continueCountdown != true)
			{
				base.gameObject.GetComponent<PlayerController>().speed = playerSpeed;
			}
		}



		else if (gameManager.GetComponent<Score>().score > 8 & gameManager.GetComponent<Score>().score <= 12)
		{
			#region Set Difficulty
			obtiznost = 0;
			barricade.GetComponent<Barricade>().GenerateRange(obtiznost);
			barricade2.GetComponent<Barricade2>().GenerateRange(obtiznost);
			#endregion

			#region Spawn In Custom Model
			barricade.GetComponent<Barricade>().spawninCustomModel = true;
			barricade2.GetComponent<Barricade2>().spawninCustomModel2 = true;
			#endregion

			if (_continueCountdown != true)
			{
				base.gameObject.GetComponent<PlayerController>().speed = playerSpeed;
			}
		}



		else if (gameManager.GetComponent<Score>().score > 12 & gameManager.GetComponent<Score>().score <= 16)
		{
			obtiznost = 1;
			barricade.GetComponent<Barricade>().GenerateRange(obtiznost);
			barricade2.GetComponent<Barricade2>().GenerateRange(obtiznost);
			playerSpeed = 3.8f;

			#region Spawn In Custom Model
			barricade.GetComponent<Barricade>().spawninCustomModel = true;
			barricade2.GetComponent<Barricade2>().spawninCustomModel2 = true;
			#endregion

			if (_continueCountdown != true)
			{
				base.gameObject.GetComponent<PlayerController>().speed = playerSpeed;
			}
		}



		else
		{
			obtiznost = 2;
			barricade.GetComponent<Barricade>().GenerateRange(obtiznost);
			barricade2.GetComponent<Barricade2>().GenerateRange(obtiznost);
			playerSpeed = 3.5f;

			#region Spawn In Custom Model
			barricade.GetComponent<Barricade>().spawninCustomModel = true;
			barricade2.GetComponent<Barricade2>().spawninCustomModel2 = true;
			#endregion

			if (_continueCountdown != true)
			{
				base.gameObject.GetComponent<PlayerController>().speed = playerSpeed;
			}
		}
	}



	/// <summary>
	/// Score.Restart saves a beaten record and zeroes the score, so on the next frame Update is
	/// back in the first band.
	/// </summary>
	public void Restart()
	{
		#region Reset Player, Set Position Animations And Managers

		base.gameObject.transform.position = new Vector3(0, 0, 0);
		continueFree = false;

		backX2.SetBool("magnetBack", true);
		backX2.SetBool("x2Back", true);

		_continueCountdown = false;

		controlls.SetActive(true);

		base.gameObject.GetComponent<PlayerController>().moving.y = -1.0f;
		base.gameObject.GetComponent<PlayerController>().moving.x = 0f;


		this.gameManager.GetComponent<Score>().Restart();
		barricade.GetComponent<Barricade>().Restart();
		this.gameManager.GetComponent<PointsSystem>().Restart();
		// Uses playerSpeed left from the previous round, e.g. 3.5; the next Update replaces it
		// with 4.0 for the first band.
		base.gameObject.GetComponent<PlayerController>().speed = playerSpeed;
		base.gameObject.SetActive(true);
		#endregion
	}



	public void ContinueButton()
	{
		#region Continue Game Floating Points
		// A paid continue costs 100 points. The balance is reduced, shown and saved under
		// "_points" before GameManagerScript.Continue runs, e.g. 250 leaves 150. Below 100 nothing
		// happens.
		if (this.gameManager.GetComponent<PointsSystem>().globalPoints >= 100)
		{
			this.gameManager.GetComponent<PointsSystem>().globalPoints = this.gameManager.GetComponent<PointsSystem>().globalPoints - 100;
			this.gameManager.GetComponent<PointsSystem>().PointsUpdate();
			PlayerPrefs.SetInt("_points", this.gameManager.GetComponent<PointsSystem>().globalPoints);
			this.gameManager.GetComponent<GameManagerScript>().Continue();
		}
		#endregion
	}
	#region Continue Game Free
	public void ContinueButtonFree()
	{
		this.gameManager.GetComponent<GameManagerScript>().Continue();
		continueFree = true;
	}
	#endregion



	public void GameOver()
	{
		#region Sets GameOverMenu
		magneticField.SetActive(false);
		backX2.SetBool("magnetBack", true);
		backX2.SetBool("x2Back", true);

		// The button is enabled only when the coins pay for a continue (100).
		if (gameManager.GetComponent<PointsSystem>().globalPoints >= 100)
		{
			continueButton.interactable = true;
		}
		else
		{
			continueButton.interactable = false;
		}
		#endregion
	}



	/// <summary>
	/// Revives the player: the collider is disabled, speed is held at 0, the challenge system
	/// counts a revive and the controller's moving.y is lowered by 7.5. StopAllCoroutines also
	/// cancels pending power-up expiries and any earlier continue timer, so a second revive
	/// restarts the 3 s plus 1.5 s sequence instead of running two.
	/// </summary>
	public void Continue()
	{

		base.gameObject.GetComponent<BoxCollider2D>().enabled = false;
		gameManager.GetComponent<ChallengeSystem>().ReviveIncrement();

		controlls.SetActive(true);

		base.gameObject.SetActive(true);
		_continueCountdown = true;
		base.gameObject.GetComponent<PlayerController>().speed = 0f;




		base.gameObject.GetComponent<PlayerController>().moving.y -= 7.5f;
		base.gameObject.GetComponent<PlayerController>().moving.x = 0f;

		StopAllCoroutines();
		StartCoroutine(TimeToContinue());
	}


	#region Power-Ups
	/// <summary>
	/// Re-reads the duration from PlayerPrefs, so an upgrade bought since Start counts.
	/// Generator.enable stays false until PowerRestart or RestartBar sets it back.
	/// </summary>
	public void Magnet()
	{
		this.gameManager.GetComponent<Generator>().enable = false;
		magnetTimeleft = PlayerPrefs.GetInt("MagnetTimer");
		if (magnetTimeleft == 0)
		{
			magnetTimeleft = 9;
		}
		this.magneticField.SetActive(true);

		x2Icon.SetActive(false);
		shieldIcon.SetActive(false);
		magnetIcon.SetActive(true);

		backX2.SetBool("magnetBack", false);
		backX2.SetBool("x2Back", false);
		backX2.SetBool("x2", false);
		backX2.SetBool("magnet", true);

		StartCoroutine("MagnetTime");

		// Picking up the same power-up while active restarts its timer and full bar;
		// StopCoroutine also cancels the one started just above, but no other power-up's.
		if (_magnetcooldown == true)
		{
			magnettimerCooldown = magnetTimeleft;
			x2Cooldown.fillAmount = 1;
			StopCoroutine("MagnetTime");
			StartCoroutine("MagnetTime");
		}
		_magnetcooldown = true;
	}

	/// <summary>
	/// The shield flag and effect stay on until ShieldTime clears them after shieldTimeleft
	/// seconds. The magnetic field is hidden here even if a magnet is still running.
	/// </summary>
	public void Shield()
	{
		this.gameManager.GetComponent<Generator>().enable = false;
		shieldTimeleft = PlayerPrefs.GetInt("ShieldTimer");

		if (shieldTimeleft == 0)
		{
			shieldTimeleft = 6;
		}
		this.magneticField.SetActive(false);

		x2Icon.SetActive(false);
		magnetIcon.SetActive(false);
		shieldIcon.SetActive(true);

		gameObject.GetComponent<PlayerController>().shield = true;
		shieldEffect.SetActive(true);

		backX2.SetBool("magnetBack", false);
		backX2.SetBool("x2Back", false);
		backX2.SetBool("x2", false);
		backX2.SetBool("magnet", true);

		StartCoroutine("ShieldTime");

		if (_shieldcooldown == true)
		{
			shieldtimerCooldown = shieldTimeleft;
			x2Cooldown.fillAmount = 1;
			StopCoroutine("ShieldTime");
			StartCoroutine("ShieldTime");
		}
		_shieldcooldown = true;
	}

	/// <summary>
	/// While Score.x2 is set, each ScoreIncrement adds 2. X2Time clears it through RestartBar one
	/// second after the duration, so a 6 s power-up doubles for 7 s.
	/// </summary>
	public void X2Power()
	{
		this.gameManager.GetComponent<Generator>().enable = false;
		scoreTimeleft = PlayerPrefs.GetInt("ScoreTimer");

		if (scoreTimeleft == 0)
		{
			scoreTimeleft = 6;
		}

		x2Icon.SetActive(true);
		shieldIcon.SetActive(false);
		magnetIcon.SetActive(false);



		this.gameManager.GetComponent<Score>().x2 = true;

		backX2.SetBool("x2Back", false);
		backX2.SetBool("x2", true);
		backX2.SetBool("magnet", false);

		StartCoroutine("X2Time");

		if (_x2cooldown == true)
		{
			x2timerCooldown = scoreTimeleft;
			x2Cooldown.fillAmount = 1;
			StopCoroutine("X2Time");
			StartCoroutine("X2Time");
		}
		_x2cooldown = true;
	}

	/// <summary>
	/// Clears all three countdown flags together and refills each countdown to its duration, so any
	/// one expiry ends every bar countdown.
	/// </summary>
	public void PowerRestart()

	{
		this.gameManager.GetComponent<Generator>().enable = true;


		backX2.SetBool("x2Back", true);
		backX2.SetBool("magnet", false);
		backX2.SetBool("magnetBack", true);
		backX2.SetBool("x2", false);

		_x2cooldown = false;
		_magnetcooldown = false;
		_shieldcooldown = false;
		magnettimerCooldown = magnetTimeleft;
		x2timerCooldown = scoreTimeleft;
		shieldtimerCooldown = shieldTimeleft;
	}

	public void RestartBar()
	{
		this.gameManager.GetComponent<Generator>().enable = true;
		this.gameManager.GetComponent<Score>().x2 = false;
		x2Cooldown.fillAmount = 1;
	}

	public void DestroyAllPowerUps()
	{


	}
	#endregion



	#region Coroutine
	/// <summary>
	/// Started by name so that X2Power can stop it by name. The wait length is read when the
	/// coroutine starts, so a later duration change does not shorten a running wait.
	/// </summary>
	private IEnumerator X2Time()
	{
		yield return new WaitForSeconds(scoreTimeleft);
		this.PowerRestart();
		yield return new WaitForSeconds(1.0f);
		this.RestartBar();
	}
	
	/// <summary>
	/// The pull ends at once, but PowerRestart and RestartBar run one second later while the badge
	/// animates back. X2Time instead resets first and ends doubling a second later.
	/// </summary>
	private IEnumerator MagnetTime()
	{
		yield return new WaitForSeconds(magnetTimeleft);

		this.magneticField.SetActive(false);

		backX2.SetBool("x2Back", false);
		backX2.SetBool("magnetBack", true);
		backX2.SetBool("magnet", false);
		yield return new WaitForSeconds(1f);
		this.PowerRestart();
		this.RestartBar();
	}

	private IEnumerator ShieldTime()
	{
		yield return new WaitForSeconds(shieldTimeleft);

		gameObject.GetComponent<PlayerController>().shield = false;
		this.shieldEffect.SetActive(false);

		backX2.SetBool("x2Back", false);
		backX2.SetBool("magnetBack", true);
		backX2.SetBool("magnet", false);
		yield return new WaitForSeconds(1f);
		this.PowerRestart();
		this.RestartBar();
	}
	/// <summary>
	/// Second stage of Continue: after 3 s the countdown flag clears and speed returns. Only then
	/// does ContinueCollider start, so collision returns 4.5 s after Continue.
	/// </summary>
	private IEnumerator TimeToContinue()
	{

		yield return new WaitForSeconds(3.0f);
		_continueCountdown = false;
		gameObject.GetComponent<PlayerController>().speed = playerSpeed;
		StartCoroutine(ContinueCollider());
	}
	#endregion

	private IEnumerator ContinueCollider()
	{
		yield return new WaitForSeconds(1.5f);
		gameObject.GetComponent<BoxCollider2D>().enabled = true;
	}
}
