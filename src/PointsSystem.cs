/*
 * Keeps two coin counts: points for the current round and globalPoints, the balance saved under
 * "_points". IncreasePoints adds one to both and saves. PointsUpdate saves the balance and writes
 * it to every label. Restart zeroes only the round count.
 */
using UnityEngine;

using UnityEngine.UI;



public class PointsSystem : MonoBehaviour

{

	public int points;

	public int globalPoints;

	public int _score;

	public Text pointsText;

	public Text pointsSum;

	public Text pointsSumShop;

	public Text gameOverPointsSum;



	public Text pointsPerRound;

	public Text gameOverPointsSum2;

	public Text pointsPerRound2;

	private int i;



	private void Start()

	{
		globalPoints = PlayerPrefs.GetInt("_points");
		PointsUpdate();
	}




	public void IncreasePoints()

	{

		points++;

		globalPoints++;

		PlayerPrefs.SetInt("_points", globalPoints);
		PointsUpdate();

	}



	public void PointsUpdate()

	{
		PlayerPrefs.SetInt("_points", globalPoints);
		globalPoints = PlayerPrefs.GetInt("_points");
		pointsText.text = this.globalPoints.ToString();
		pointsSum.text = this.globalPoints.ToString();
		pointsSumShop.text = this.globalPoints.ToString();
		gameOverPointsSum.text = $"({this.globalPoints})";
		gameOverPointsSum2.text = $"({this.globalPoints})";
	}


	public void Restart()

	{
		i = 0;

		points = 0;

		globalPoints = PlayerPrefs.GetInt("_points");
		PointsUpdate();
	}



	public void GameOver()

	{

		globalPoints = PlayerPrefs.GetInt("_points");

		// The game-over screen shows the round count. The balance is reloaded from storage first,
		// so any unsaved change to globalPoints is replaced by the stored value.
		pointsPerRound.text = this.points.ToString();

		pointsPerRound2.text = this.points.ToString();



		this.PointsUpdate();
	}
}
