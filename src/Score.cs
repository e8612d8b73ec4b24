/*
 * Tracks the round score and the best score, saved as "_rec". ScoreIncrement adds 1, or 2 while x2
 * is set, and reports the same amount to ChallengeSystem. Update re-reads the record every frame
 * and shows the new-record objects while the score beats it.
 */
using UnityEngine;

using UnityEngine.SceneManagement;
using UnityEngine.UI;



public class Score : MonoBehaviour

{

	public Text scoreText;
	public Text scoreGO;
		public Text scoreGO2;

	public Text scorePause;
	
	public Text recordText;
		public Text recordText2;
	public Text recordTextMain;
	
	
	public GameObject recordGO;
		public GameObject recordGO2;
	public GameObject textGO;
		public GameObject textGO2;
		public GameObject recordGP;
	
	public GameObject recordPause;
	
	public int score;
	
	public int record;
	


	private int i;



	public bool x2;



	private void Update()

	{



		record = PlayerPrefs.GetInt("_rec");

		this.recordText.text = this.record.ToString();
		recordTextMain.text = this.record.ToString();
			recordText2.text = this.record.ToString();

		scorePause.text = this.score.ToString();

		// The score > 0 test keeps a 0 score from counting as a record when none is saved, since a
		// missing "_rec" reads as 0.
		if (this.score > this.record && this.score > 0)

		{



			this.recordGO.SetActive(true);
			this.recordGO2.SetActive(true);
			this.recordGP.SetActive(true);
			this.recordPause.SetActive(true);

			this.textGO.SetActive(false);
				this.textGO2.SetActive(false);

		}

		else

		{

			this.recordGO.SetActive(false);
			this.recordGO2.SetActive(false);
			this.recordGP.SetActive(false);
			this.recordPause.SetActive(false);

			this.textGO.SetActive(true);
				this.textGO2.SetActive(true);
		}



	}



	public void ScoreIncrement()
	

	{

		if (x2 == true)
		

		{

			score += 2;

			this.gameObject.GetComponent<ChallengeSystem>().ScoreChallengeIncrement(2);

		}

		else

		{
			score++;

			this.gameObject.GetComponent<ChallengeSystem>().ScoreChallengeIncrement(1);

		}

		this.scoreText.text = score.ToString();

	}


	public void GameOver()

	{
		this.scoreGO.text = score.ToString();
			this.scoreGO2.text = score.ToString();

}


	public void Restart()

	{

		// The record is written only here, so during a round Update compares against the old best,
		// e.g. best 10 and score 14 show the new-record objects until Restart saves 14.
		if (this.score > this.record && this.score > 0)

		{

			this.record = this.score;

			PlayerPrefs.SetInt("_rec", this.record);

		}



		this.i = 0;

		this.score = 0;

		this.scoreText.text = this.score.ToString();

		this.scoreGO.text = this.score.ToString();
			this.scoreGO2.text = this.score.ToString();

}
}
