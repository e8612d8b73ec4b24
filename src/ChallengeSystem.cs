/*
 * Tracks six progress challenges (score, power-ups, revives, game starts, coins and shop actions),
 * each with a running count, a target that rises in fixed steps and a UI row, all kept in
 * PlayerPrefs. The public increment methods raise a count, write it to PlayerPrefs, then call the
 * matching check. The check reloads from PlayerPrefs and, when the count reaches the target, shows
 * the shared dialog for six seconds, zeroes the count and raises the target. UpDate(type) is the
 * shared redraw for one category's text, fill and markers. Start loads and checks every category
 * once, which turns an unsaved target of 0 into the first real target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChallengeSystem : MonoBehaviour
{
    /// <summary>
    /// When ticked in the Inspector, Start wipes every PlayerPrefs key for the app before loading,
    /// not only the challenge keys, so all six challenges begin again from their first stage.
    /// </summary>
    public bool deleteData;
    /// <summary>
    /// One dialog is shared by all six categories; whichever check completes last overwrites
    /// challengeType and scoreDialogText.
    /// </summary>
    public GameObject scoreDialog;
    public Text scoreDialogText;
    public Text challengeType;
    private int score;
    private int scoreInBar;
    /// <summary>
    /// This initial value is replaced on the first UpDate by the saved target, which
    /// PlayerPrefs.GetInt returns as 0 when nothing is stored. ScoreCheck then lifts that 0 by one
    /// step, so the first real target is 0 + 100 = 100.
    /// </summary>
    private int targetScore = 100;
    public Text scoreText, scoreInBarText;
    /// <summary>
    /// UpDate colours the first targetScore / 100 - 1 markers, so once the target passes 400 (500 /
    /// 100 - 1 = 4) the array needs at least four entries.
    /// </summary>
    public Image[] scoreIndicators;
    public Image scoreBar;
    public GameObject scorebarBackground;
    private int powerups;
    private int powerupsInBar;
    /// <summary>
    /// Steps of 20 capped at 80 give stages of 20, 40, 60 and 80 power-ups.
    /// </summary>
    private int targetPowerUps = 20;
    public Text powerupText, powerupsInBarText;
    public Image[] powerupIndicators;
    public Image powerupBar;
    public GameObject powerupbarBackground;
    private int revives;
    private int revivesInBar;
    /// <summary>
    /// Steps of 20 capped at 80, the same stages as power-ups.
    /// </summary>
    private int targetRevives = 20;
    public Text revivevsText, revivesInBarText;
    public Image[] revivesIndicators;
    public Image revivesBar;
    public GameObject revivebarBackground;
    private int starts;
    private int startsInBar;
    /// <summary>
    /// Steps of 30 capped at 120 give stages of 30, 60, 90 and 120 starts.
    /// </summary>
    private int targetStarts = 30;
    public Text startText, startInBarText;
    public Image[] startIndicators;
    public Image startBar;
    public GameObject startbarBackground;
    private int coins;
    private int CoinsInBar;
    /// <summary>
    /// Steps of 1000 capped at 4000 give four stages, and each stage needs that many CoinsIncrement
    /// calls.
    /// </summary>
    private int targetCoins = 1000;
    public Text CoinsText, CoinsInBarText;
    public Image[] CoinsIndicators;
    public Image CoinsBar;
    public GameObject coinbarBackground;
    private int shop;
    private int ShopInBar;
    /// <summary>
    /// Steps of 2 capped at 20 give ten stages, so ShopIndicators needs ten entries once the target
    /// reaches 22 (22 / 2 - 1 = 10).
    /// </summary>
    private int targetShop = 2;
    public Text ShopText, ShopInBarText;
    public Image[] ShopIndicators;
    public Image ShopBar;
    public GameObject shopbarBackground;

    // Start is called before the first frame update
    void Start()
    {
        // The dialog stays hidden until a check completes a stage.
        scoreDialog.SetActive(false);
        if (deleteData)
        {
            PlayerPrefs.DeleteAll();
        }

        // Each category is drawn from its saved values before the checks below can change them.
        UpDate("score");
        UpDate("powerup");
        UpDate("revive");
        UpDate("start");
        UpDate("coins");
        UpDate("shop");

        // With fresh data every sum and target is 0, so each check takes its equal branch
        // silently, because a target of 0 shows no dialog. It then resets and stores the first
        // target, e.g. the score target 0 becomes 100.
        ScoreCheck();
        PowerUpCheck();
        ReviveCheck();
        StartsCheck();
        CoinsCheck();
        ShopCheck();
    }

    /// <summary>
    /// Adds sc to the running score and saves it before ScoreCheck runs. ScoreCheck reloads score
    /// from PlayerPrefs, so without the save this addition would be lost. The bar value is always
    /// set equal to the sum.
    /// </summary>
    public void ScoreChallengeIncrement(ushort sc)
    {
        score = score + sc;
        scoreInBar = score;
        PlayerPrefs.SetInt("_ScoreSum_", score);
        PlayerPrefs.SetInt("_Scorebar_", scoreInBar);
        ScoreCheck();
    }
    /// <summary>
    /// This method and the four increment methods below keep ScoreChallengeIncrement's
    /// save-then-check order, but add exactly one per call.
    /// </summary>
    public void PowerUpsIncrement()
    {
        powerups = powerups + 1;
        powerupsInBar = powerups;
        PlayerPrefs.SetInt("PowerUpsSum", powerups);
        PlayerPrefs.SetInt("Powerupsbar", powerupsInBar);
        PowerUpCheck();
    }
    public void ReviveIncrement()
    {
        revives = revives + 1;
        revivesInBar = revives;
        PlayerPrefs.SetInt("RevivevsSum", revives);
        PlayerPrefs.SetInt("Revivevsbar", revivesInBar);
        ReviveCheck();
    }
    public void StartsIncrement()
    {
        starts = starts + 1;
        startsInBar = starts;
        PlayerPrefs.SetInt("StartsSum", starts);
        PlayerPrefs.SetInt("Startsbar", startsInBar);
        StartsCheck();
    }
    public void CoinsIncrement()
    {
        coins = coins + 1;
        CoinsInBar = coins;
        PlayerPrefs.SetInt("CoinsSum", coins);
        PlayerPrefs.SetInt("Coinsbar", CoinsInBar);
        CoinsCheck();
    }
    public void ShopIncrement()
    {
        shop = shop + 1;
        ShopInBar = shop;
        PlayerPrefs.SetInt("_ShopSum", shop);
        PlayerPrefs.SetInt("_Shopbar", ShopInBar);
        ShopCheck();
    }
    /// <summary>
    /// Completes a shop stage when the saved count equals the target and the target is at most 20.
    /// Example: with target 2, the second call makes shop 2, the dialog shows "Buy items or upgrade
    /// 2 times", the count resets to 0 and the target becomes 4. After the target of 20 is met it
    /// becomes 22, and the cap stops further stages.
    /// </summary>
    void ShopCheck()
    {
        UpDate("shop");
        shop = PlayerPrefs.GetInt("_ShopSum");
        ShopInBar = PlayerPrefs.GetInt("_Shopbar");
        targetShop = PlayerPrefs.GetInt("_TargetShop");
        if (shop == targetShop && targetShop <= 20)
        {
            // A target of 0 only means nothing was saved yet, so that pass sets up the first stage
            // without a dialog.
            if (targetShop != 0)
            {
                scoreDialog.SetActive(true);
                challengeType.text = 6.ToString();
                scoreDialogText.text = $"Buy items or upgrade {targetShop} times";
                // Each completion starts its own timer, which hides the shared dialog after six
                // seconds.
                StartCoroutine(DialogTimeLeft());
            }
            shop = 0;
            ShopInBar = 0;
            targetShop = targetShop + 2;
            ShopBar.fillAmount = 0;
            // The reset count and raised target are saved so that a later session resumes at the
            // next stage.
            PlayerPrefs.SetInt("_ShopSum", shop);
            PlayerPrefs.SetInt("_TargetShop", targetShop);
            PlayerPrefs.SetInt("_Shopbar", ShopInBar);
            // Redraws the row after the reset so the text shows the new target and the markers
            // include the stage just finished.
            UpDate("shop");
        }
    }
    /// <summary>
    /// Same flow as ShopCheck with steps of 1000 up to 4000: the targets run 1000, 2000, 3000,
    /// 4000, then 5000 marks the row as done.
    /// </summary>
    void CoinsCheck()
    {
        UpDate("coins");
        coins = PlayerPrefs.GetInt("CoinsSum");
        CoinsInBar = PlayerPrefs.GetInt("Coinsbar");
        targetCoins = PlayerPrefs.GetInt("TargetCoins");
        if (coins == targetCoins && targetCoins <= 4000)
        {
            if (targetCoins != 0)
            {
                scoreDialog.SetActive(true);
                challengeType.text = 5.ToString();
                scoreDialogText.text = $"Collect {targetCoins} points";
                StartCoroutine(DialogTimeLeft());
            }
            coins = 0;
            CoinsInBar = 0;
            targetCoins = targetCoins + 1000;
            CoinsBar.fillAmount = 0;
            PlayerPrefs.SetInt("CoinsSum", coins);
            PlayerPrefs.SetInt("TargetCoins", targetCoins);
            PlayerPrefs.SetInt("Coinsbar", CoinsInBar);
            UpDate("coins");
        }
    }
    /// <summary>
    /// Same flow as ShopCheck, but a sum one above the target also completes the stage, because
    /// score can rise by more than one per call. A sum that jumps past target + 1 does not complete
    /// it. Example: with target 100, a sum of 101 completes the stage, resets to 0 and sets the
    /// target to 200, and the surplus is dropped.
    /// </summary>
    void ScoreCheck()
    {
        UpDate("score");
        score = PlayerPrefs.GetInt("_ScoreSum_");
        scoreInBar = PlayerPrefs.GetInt("_Scorebar_");
        targetScore = PlayerPrefs.GetInt("_TargetScore_");
        // && binds tighter than ||, so each side pairs its own equality test with the 400 cap.
        if (score == targetScore && targetScore <= 400 || score == targetScore + 1 && targetScore <= 400)
        {
            if (targetScore != 0)
            {
                scoreDialog.SetActive(true);
                challengeType.text = 1.ToString();
                scoreDialogText.text = $"Score {targetScore} points";
                StartCoroutine(DialogTimeLeft());
            }
            score = 0;
            scoreInBar = 0;
            targetScore = targetScore + 100;
            scoreBar.fillAmount = 0;
            PlayerPrefs.SetInt("_ScoreSum_", score);
            PlayerPrefs.SetInt("_TargetScore_", targetScore);
            PlayerPrefs.SetInt("_Scorebar_", scoreInBar);
            UpDate("score");
        }
    }

    /// <summary>
    /// Same flow as ShopCheck with steps of 20 up to 80, and challenge type 2 in the dialog.
    /// </summary>
    void PowerUpCheck()
    {
        UpDate("powerup");
        powerups = PlayerPrefs.GetInt("PowerUpsSum");
        powerupsInBar = PlayerPrefs.GetInt("Powerupsbar");
        targetPowerUps = PlayerPrefs.GetInt("TargetPowerUps");
        if (powerups == targetPowerUps && targetPowerUps <= 80)
        {
            if (targetPowerUps != 0 )
            {
                scoreDialog.SetActive(true);
                challengeType.text = 2.ToString();
                scoreDialogText.text = $"Collect {targetPowerUps} power up items";
                StartCoroutine(DialogTimeLeft());
            }
            powerups = 0;
            powerupsInBar = 0;
            targetPowerUps = targetPowerUps + 20;
            powerupBar.fillAmount = 0;
            PlayerPrefs.SetInt("PowerUpsSum", powerups);
            PlayerPrefs.SetInt("TargetPowerUps", targetPowerUps);
            PlayerPrefs.SetInt("Powerupsbar", powerupsInBar);
            UpDate("powerup");
        }
    }

    /// <summary>
    /// Same flow as PowerUpCheck with its own keys, and challenge type 3.
    /// </summary>
    void ReviveCheck()
    {
        UpDate("revive");
        revives = PlayerPrefs.GetInt("RevivevsSum");
        revivesInBar = PlayerPrefs.GetInt("Revivevsbar");
        targetRevives = PlayerPrefs.GetInt("TargetRevives");
        if (revives == targetRevives && targetRevives <= 80)
        {
            if (targetRevives != 0)
            {
                scoreDialog.SetActive(true);
                challengeType.text = 3.ToString();
                scoreDialogText.text = $"Revive {targetRevives} times";
                StartCoroutine(DialogTimeLeft());
            }
            revives = 0;
            revivesInBar = 0;
            targetRevives = targetRevives + 20;
            revivesBar.fillAmount = 0;
            PlayerPrefs.SetInt("RevivevsSum", revives);
            PlayerPrefs.SetInt("TargetRevives", targetRevives);
            PlayerPrefs.SetInt("Revivevsbar", revivesInBar);
            UpDate("revive");
        }
    }

    /// <summary>
    /// Same flow with steps of 30 up to 120, and challenge type 4.
    /// </summary>
    void StartsCheck()
    {
        UpDate("start");
        starts = PlayerPrefs.GetInt("StartsSum");
        startsInBar = PlayerPrefs.GetInt("Startsbar");
        targetStarts = PlayerPrefs.GetInt("TargetStarts");
        if (starts == targetStarts && targetStarts <= 120)
        {
            if (targetStarts != 0)
            {
                scoreDialog.SetActive(true);
                challengeType.text = 4.ToString();
                scoreDialogText.text = $"Play game {targetStarts} times";
                StartCoroutine(DialogTimeLeft());
            }
            starts = 0;
            startsInBar = 0;
            targetStarts = targetStarts + 30;
            startBar.fillAmount = 0;
            PlayerPrefs.SetInt("StartsSum", starts);
            PlayerPrefs.SetInt("TargetStarts", targetStarts);
            PlayerPrefs.SetInt("Startsbar", startsInBar);
            UpDate("start");
        }
    }
    /// <summary>
    /// Reloads one category's sum, target and bar value into the fields and redraws its row; an
    /// unknown type string does nothing. The fill is sum / target as a float, e.g. 30 of 100 gives
    /// 0.3. The cast matters because integer division would give 0.
    /// </summary>
    private void UpDate(string type)
    {
        if (type == "shop")
        {
            shop = PlayerPrefs.GetInt("_ShopSum");
            targetShop = PlayerPrefs.GetInt("_TargetShop");
            ShopInBar = PlayerPrefs.GetInt("_Shopbar");
            ShopText.text = $"Buy items or upgrade {targetShop} times";
            ShopInBarText.text = ShopInBar.ToString();
            ShopBar.fillAmount = (float)shop / targetShop;
            // Colours one marker per finished stage: target 6 gives 6 / 2 - 1 = 2 markers. Target
            // 0 gives -1 and colours none.
            for (int i = 0; i < ((targetShop / 2)-1); i++)
            {
                ShopIndicators[i].color = new Color32(255, 237, 0, 255);
            }
            // Only past the last stage's target does the row switch to the completed text and hide
            // its count, bar and background. This threshold matches the check's cap of 20.
            if (targetShop > 20)
            {
                ShopText.text = "All challenges has been completed";
                ShopInBarText.enabled = false;
                ShopBar.enabled = false;
                shopbarBackground.SetActive(false);
            }
        }

        else if (type == "coins")
        {
            coins = PlayerPrefs.GetInt("CoinsSum");
            targetCoins = PlayerPrefs.GetInt("TargetCoins");
            CoinsInBar = PlayerPrefs.GetInt("Coinsbar");
            CoinsText.text = $"Collect {targetCoins} points";
            CoinsInBarText.text = CoinsInBar.ToString();
            CoinsBar.fillAmount = (float)coins / targetCoins;
            // Target 3000 gives 3000 / 1000 - 1 = 2 coloured markers, for the stages 1000 and
            // 2000.
            for (int i = 0; i < ((targetCoins / 1000)-1); i++)
            {
                CoinsIndicators[i].color = new Color32(255, 237, 0, 255);
            }
            if (targetCoins > 4000)
            {
                CoinsText.text = "All challenges has been completed";
                CoinsInBarText.enabled = false;
                CoinsBar.enabled = false;
                coinbarBackground.SetActive(false);
            }
        }
        else if (type == "score")
        {
            score = PlayerPrefs.GetInt("_ScoreSum_");
            targetScore = PlayerPrefs.GetInt("_TargetScore_");
            scoreInBar = PlayerPrefs.GetInt("_Scorebar_");
            scoreText.text = $"Score {targetScore} points";
            scoreInBarText.text = scoreInBar.ToString();
            scoreBar.fillAmount = (float)score / targetScore;
            for (int i = 0; i < ((targetScore / 100)-1); i++)
            {
                scoreIndicators[i].color = new Color32(255, 237, 0, 255);
            }
            // A target of 500, set when the 400 stage completes, is the only value that reaches
            // this branch.
            if (targetScore > 400)
            {
                
                scoreText.text = "All challenges has been completed";
                scoreInBarText.enabled = false;
                scoreBar.enabled = false;
                scorebarBackground.SetActive(false);
            }
        }
        else if (type == "powerup")
        {
            powerups = PlayerPrefs.GetInt("PowerUpsSum");
            powerupsInBar = PlayerPrefs.GetInt("Powerupsbar");
            targetPowerUps = PlayerPrefs.GetInt("TargetPowerUps");
            powerupText.text = $"Collect {targetPowerUps} power up items";
            powerupsInBarText.text = powerupsInBar.ToString();
            powerupBar.fillAmount = (float)powerups / targetPowerUps;
            for (int i = 0; i < ((targetPowerUps / 20) - 1); i++)
            {
                powerupIndicators[i].color = new Color32(255, 237, 0, 255);
            }
            if (targetPowerUps > 80)
            {
                powerupText.text = "All challenges has been completed";
                powerupsInBarText.enabled = false;
                powerupBar.enabled = false;
                powerupbarBackground.SetActive(false);
            }
        }
        else if (type == "revive")
        {
            revives = PlayerPrefs.GetInt("RevivevsSum");
            revivesInBar = PlayerPrefs.GetInt("Revivevsbar");
            targetRevives = PlayerPrefs.GetInt("TargetRevives");
            revivevsText.text = $"Revive {targetRevives} times";
            revivesInBarText.text = revivesInBar.ToString();
            revivesBar.fillAmount = (float)revives / targetRevives;
            for (int i = 0; i < ((targetRevives / 20) - 1); i++)
            {
                revivesIndicators[i].color = new Color32(255, 237, 0, 255);
            }
            if (targetRevives > 80)
            {
                revivevsText.text = "All challenges has been completed";
                revivesInBarText.enabled = false;
                revivesBar.enabled = false;
                revivebarBackground.SetActive(false);
            }
        }
        else if (type == "start")
        {
            starts = PlayerPrefs.GetInt("StartsSum");
            startsInBar = PlayerPrefs.GetInt("Startsbar");
            targetStarts = PlayerPrefs.GetInt("TargetStarts");
            startText.text = $"Play game {targetStarts} times";
            startInBarText.text = startsInBar.ToString();
            startBar.fillAmount = (float)starts / targetStarts;
            for (int i = 0; i < ((targetStarts / 30) - 1); i++)
            {
                startIndicators[i].color = new Color32(255, 237, 0, 255);
            }
            if (targetStarts > 120)
            {
                startText.text = "All challenges has been completed";
                startInBarText.enabled = false;
                startBar.enabled = false;
                startbarBackground.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Waits six seconds, then hides the shared dialog; each completing check starts one of these.
    /// </summary>
    IEnumerator DialogTimeLeft()
    {
        yield return new WaitForSeconds(6);
        scoreDialog.SetActive(false);
    }
}
