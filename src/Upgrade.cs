/*
 * Sells three upgrades, magnet, score and shield, each going from level 1 to level 5 at a starting
 * cost of 250 that doubles after every purchase. Cost and level persist in PlayerPrefs as
 * "_MagnetCost"/"_MagnetLevel", "ScoreCost"/"ScoreLevel" and "ShieldCost"/"ShieldLevel", and a 0
 * from a missing key is read as the default. Each Upgrade method reloads its pair from
 * PlayerPrefs, charges points through the PointsSystem on the same object, raises the level,
 * notifies PlayerManager on the player, then runs its Check method. A Check method redraws the
 * cost text, colors the first level-minus-one indicators yellow and hides the button at level 5.
 * Start runs the three checks so the screen matches saved progress.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class Upgrade : MonoBehaviour {

    public GameObject player, notEnough;

    public Text notEnoughText;

    /// <summary>
    /// Entries 0, 1 and 2 are the magnet, score and shield buttons, hidden once that upgrade
    /// reaches level 5.
    /// </summary>
    public GameObject[] upgradeButton;

    /// <summary>
    /// Level L colors the first L-1 images, so each array needs at least four entries for level 5.
    /// </summary>
    public Image[] magnetIndicators, scoreIndicators, shieldIndicators;

    public Text magnetCostText, scoreCostText, shieldCostText;

    /// <summary>
    /// These starting values are replaced from PlayerPrefs in Start and again at each purchase.
    /// </summary>
    int magnetCost = 250, magnetLevel = 1, scoreCost = 250, scoreLevel = 1, shieldCost = 250, shieldLevel = 1;

    /// <summary>
    /// Same shortfall popup as in Shop: cost minus current points, so a cost of 500 with 320 points
    /// shows 180.
    /// </summary>
    private void NotEnough(int rozdil)
    {
        gameObject.GetComponent<MainManagerMenu>().notEnought = true;
        gameObject.GetComponent<MainManagerMenu>().inMenu = true;

        notEnough.SetActive(true);
        notEnoughText.text = "You need" + " " + rozdil + " " + "more points!";
    }

    private void Start()
    {
        // Brings cost texts, indicators and buttons in line with saved progress.
        MagnetUpgradeChceck();
        ScoreUpgradeChceck();
        ShieldUpgradeChceck();
    }
    public void MagnetUpgrade()
    {
        magnetCost = PlayerPrefs.GetInt("_MagnetCost");
        magnetLevel = PlayerPrefs.GetInt("_MagnetLevel");

        // A 0 means the key is missing, so the first purchase costs 250 at level 1.
        if (magnetCost == 0)
        {
            magnetCost = 250;
        }

        if (magnetLevel == 0)
        {
            magnetLevel = 1;
        }

        // Only levels 1 to 4 can be bought; the cost runs 250, 500, 1000, 2000, so reaching level
        // 5 costs 3750 in total.
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= magnetCost && magnetLevel <= 4)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= magnetCost;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            magnetCost = magnetCost + magnetCost;
            magnetLevel++;
            PlayerPrefs.SetInt("_MagnetCost", magnetCost);
            PlayerPrefs.SetInt("_MagnetLevel", magnetLevel);
            // Called only after the new cost and level are saved to PlayerPrefs.
            player.GetComponent<PlayerManager>().MagnetTimer();
            magnetCostText.text = magnetCost.ToString();
            MagnetUpgradeChceck();
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
        }
        else if (magnetLevel <= 4)
        {
            NotEnough((magnetCost - gameObject.GetComponent<PointsSystem>().globalPoints));
        }

        // At level 5 neither branch above runs, so no popup appears and the button is hidden
        // instead.
        if (magnetLevel == 5)
        {
            upgradeButton[0].SetActive(false);
        }        
    }

    private void MagnetUpgradeChceck()
    {
        // Unlike MagnetUpgrade, a missing key leaves magnetCost at 0 here and only the text shows
        // 250; MagnetUpgrade reloads and applies the default before any charge.
        magnetCost = PlayerPrefs.GetInt("_MagnetCost");
        magnetLevel = PlayerPrefs.GetInt("_MagnetLevel");

        if (magnetCost != 0)
        {
            magnetCostText.text = magnetCost.ToString();
        }
        else
        {
            magnetCostText.text = 250.ToString();
        }

        if (magnetLevel == 0)
        {
            magnetLevel = 1;
        }
        
        // Only colors indicators and never clears them; level 1 colors none and level 5 colors
        // indices 0 to 3.
        for (int i = 0; i < magnetLevel -1 ; i++)
        {
            magnetIndicators[i].color = new Color32(255, 237, 0, 255);
        }

        if (magnetLevel == 5)
        {
            upgradeButton[0].SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as MagnetUpgrade, but with keys that lack the leading underscore, upgradeButton[1]
    /// and ScoreTimer.
    /// </summary>
    public void ScoreUpgrade()
    {
        scoreCost = PlayerPrefs.GetInt("ScoreCost");
        scoreLevel = PlayerPrefs.GetInt("ScoreLevel");

        if (scoreCost == 0)
        {
            scoreCost = 250;
        }

        if (scoreLevel == 0)
        {
            scoreLevel = 1;
        }

        if (gameObject.GetComponent<PointsSystem>().globalPoints >= scoreCost && scoreLevel <= 4)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= scoreCost;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            scoreCost = scoreCost + scoreCost;
            scoreLevel++;
            PlayerPrefs.SetInt("ScoreCost", scoreCost);
            PlayerPrefs.SetInt("ScoreLevel", scoreLevel);
            player.GetComponent<PlayerManager>().ScoreTimer();
            scoreCostText.text = scoreCost.ToString();
            ScoreUpgradeChceck();
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
        }
        else if (scoreLevel <= 4)
        {
            NotEnough((scoreCost - gameObject.GetComponent<PointsSystem>().globalPoints));
        }

        if (scoreLevel == 5)
        {
            upgradeButton[1].SetActive(false);
        }
    }

    private void ScoreUpgradeChceck()
    {
        scoreCost = PlayerPrefs.GetInt("ScoreCost");
        scoreLevel = PlayerPrefs.GetInt("ScoreLevel");

        if (scoreCost != 0)
        {
            scoreCostText.text = scoreCost.ToString();
        }
        else
        {
            scoreCostText.text = 250.ToString();
        }

        if (scoreLevel == 0)
        {
            scoreLevel = 1;
        }

        // Same coloring rule as the magnet check, applied to scoreIndicators.
        for (int i = 0; i < scoreLevel - 1 ; i++)
        {
            scoreIndicators[i].color = new Color32(255, 237, 0, 255);
        }

        if (scoreLevel == 5)
        {
            upgradeButton[1].SetActive(false);
        }
    }

    /// <summary>
    /// Same flow again, with the Shield keys, upgradeButton[2] and ShieldTimer.
    /// </summary>
    public void ShieldUpgrade()
    {
        shieldCost = PlayerPrefs.GetInt("ShieldCost");
        shieldLevel = PlayerPrefs.GetInt("ShieldLevel");

        if (shieldCost == 0)
        {
            shieldCost = 250;
        }

        if (shieldLevel == 0)
        {
            shieldLevel = 1;
        }

        if (gameObject.GetComponent<PointsSystem>().globalPoints >= shieldCost && shieldLevel <= 4)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= shieldCost;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            shieldCost = shieldCost + shieldCost;
            shieldLevel++;
            PlayerPrefs.SetInt("ShieldCost", shieldCost);
            PlayerPrefs.SetInt("ShieldLevel", shieldLevel);
            player.GetComponent<PlayerManager>().ShieldTimer();
            shieldCostText.text = shieldCost.ToString();
            ShieldUpgradeChceck();
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
        }
        else if (shieldLevel<=4)
        {
            NotEnough((shieldCost - gameObject.GetComponent<PointsSystem>().globalPoints));
        }

        if (shieldLevel == 5)
        {
            upgradeButton[2].SetActive(false);
        }
    }

    private void ShieldUpgradeChceck()
    {
        shieldCost = PlayerPrefs.GetInt("ShieldCost");
        shieldLevel = PlayerPrefs.GetInt("ShieldLevel");

        if (shieldCost != 0)
        {
            shieldCostText.text = shieldCost.ToString();
        }
        else
        {
            shieldCostText.text = 250.ToString();
        }

        if (shieldLevel == 0)
        {
            shieldLevel = 1;
        }

        // Same coloring rule, applied to shieldIndicators.
        for (int i = 0; i < shieldLevel - 1 ; i++)
        {
            shieldIndicators[i].color = new Color32(255, 237, 0, 255);
        }

        if (shieldLevel == 5)
        {
            upgradeButton[2].SetActive(false);
        }
    }
}
