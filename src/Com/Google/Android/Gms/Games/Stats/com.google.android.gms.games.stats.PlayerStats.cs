/*
 * Declares read-only player statistics: session, purchase and spending figures, plus churn and
 * spend probabilities, as getter methods.
 */
namespace Com.Google.Android.Gms.Games.Stats{
	public interface PlayerStats {

		float getAverageSessionLength ();

		float getChurnProbability ();

		int getDaysSinceLastPlayed ();

		int getNumberOfPurchases ();

		int getNumberOfSessions ();

		float getSessionPercentile ();

		float getSpendPercentile ();

		float getSpendProbability ();

		float getHighSpenderProbability ();

		float getTotalSpendNext28Days ();

	}
}
