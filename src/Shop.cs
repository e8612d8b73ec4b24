/*
 * Lets the player buy eight skins for 200 points each and choose one of nine skins, skin0 being
 * free, to show on the player sprite. Ownership is kept in PlayerPrefs as "_item1" to "_item8" set
 * to 1, and the skin in use as a name under "items". Start reads the saved name, runs ShopInit to
 * load ownership and swap each owned item's pair of objects, clears the indicators with
 * ShopUpdate, then calls the matching ItemNUse to apply the sprite and light its indicator. Buy
 * methods spend points through the PointsSystem on the same object, save ownership, count the
 * purchase in ChallengeSystem and rerun ShopInit. Use methods set currentItem and call ShopUpdate
 * to move the indicator.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using Com.Google.Android.Gms.Games.Stats;
using Com.Google.Android.Gms.Common.Api;

public class Shop : MonoBehaviour
{
    public GameObject notEnough;

    public Text notEnoughText;

    public GameObject globalPlayer;

    /// <summary>
    /// Indexed by skin number: ItemNUse assigns playerSkin[N], so all nine skins need at least nine
    /// sprites here.
    /// </summary>
    public Sprite[] playerSkin;

    /// <summary>
    /// Each array holds two objects per item: index 0 shows while the item is unowned and index 1
    /// once owned, and index 1 is also what currentItem is compared against.
    /// </summary>
    public GameObject[] Player0, Player1, Player2, Player3, Player4, Player5, Player6, Player7, Player8;

    /// <summary>
    /// Ownership flags loaded from PlayerPrefs; only the value 1 counts as owned.
    /// </summary>
    private int item0, item1, item2, item3, item4, item5, item6, item7, item8;

    /// <summary>
    /// Refers to the index-1 object of the skin in use; ShopUpdate matches it by reference to pick
    /// the indicator to light.
    /// </summary>
    private GameObject currentItem;

    /// <summary>
    /// Position N marks PlayerN as in use, so nine entries are needed to cover every skin.
    /// </summary>
    public GameObject[] usedIndicator;

    private string currentSkin="skin0";

    private static Dictionary<string, int> pf;


    /// <summary>
    /// Flags MainManagerMenu on the same object and shows the shortfall; with 150 points against a
    /// 200 price, rozdil is 50 and the text reads You need 50 more points!
    /// </summary>
    private void NotEnough(int rozdil)
    {
        gameObject.GetComponent<MainManagerMenu>().notEnought = true;
        gameObject.GetComponent<MainManagerMenu>().inMenu = true;

        notEnough.SetActive(true);
        notEnoughText.text = "You need" + " " + rozdil + " " + "more points!";
    }

    public void Start()
    {
        // GetString returns an empty string for a missing key, so a first run falls back to skin0.
        if (PlayerPrefs.GetString("items") == string.Empty)
        {
            currentSkin = "skin0";
            currentItem = Player0[1];
        }
        else
        {
            // On this path currentItem stays null until the switch below calls the matching
            // ItemNUse.
            currentSkin = PlayerPrefs.GetString("items");
        }

        // ShopInit must run before the switch, because ItemNUse checks the itemN flags it loads
        // and an unloaded flag of 0 would refuse the saved skin.
        ShopInit();
        // With a saved skin currentItem is still null, so this call only turns every indicator
        // off; the ItemNUse call below lights the right one.
        ShopUpdate();

        // A saved name outside skin0 to skin8 matches no case, leaving the sprite unchanged and
        // every indicator off.
        switch (currentSkin)
        {
            case "skin0":
                Item0Use();
                break;            
            case "skin1":
                Item1Use();
                break;            
            case "skin2":
                Item2Use();
                break;            
            case "skin3":
                Item3Use();
                break;            
            case "skin4":
                Item4Use();
                break;            
            case "skin5":
                Item5Use();
                break;            
            case "skin6":
                Item6Use();
                break;            
            case "skin7":
                Item7Use();
                break;            
            case "skin8":
                Item8Use();
                break;
        }
    }

    private void ShopInit()
    {
        // Refreshes the points display before ownership is loaded.
        gameObject.GetComponent<PointsSystem>().PointsUpdate();
        // GetInt returns 0 for a missing key, so an item never bought reads as unowned.
        item1 = PlayerPrefs.GetInt("_item1");
        item2 = PlayerPrefs.GetInt("_item2");
        item3 = PlayerPrefs.GetInt("_item3");
        item4 = PlayerPrefs.GetInt("_item4");
        item5 = PlayerPrefs.GetInt("_item5");
        item6 = PlayerPrefs.GetInt("_item6");
        item7 = PlayerPrefs.GetInt("_item7");
        item8 = PlayerPrefs.GetInt("_item8");

        // Only a flag of exactly 1 swaps the pair; any other value leaves both objects as they
        // are, so ShopInit never turns an item back to its unowned look.
        if (item1 == 1)
        {
            Player1[0].SetActive(false);
            Player1[1].SetActive(true);
        }

        if (item2 == 1)
        {
            Player2[0].SetActive(false);
            Player2[1].SetActive(true);
        }

        if (item3 == 1)
        {
            Player3[0].SetActive(false);
            Player3[1].SetActive(true);
        }

        if (item4 == 1)
        {
            Player4[0].SetActive(false);
            Player4[1].SetActive(true);
        }

        if (item5 == 1)
        {
            Player5[0].SetActive(false);
            Player5[1].SetActive(true);
        }

        if (item6 == 1)
        {
            Player6[0].SetActive(false);
            Player6[1].SetActive(true);
        }

        if (item7 == 1)
        {
            Player7[0].SetActive(false);
            Player7[1].SetActive(true);
        }

        if (item8 == 1)
        {
            Player8[0].SetActive(false);
            Player8[1].SetActive(true);
        }
    }

    private void ShopUpdate()
    {
        // Every indicator goes off first so that at most one is lit after the chain below.
        for (int i=0;i<=usedIndicator.Length-1;i++)
        {
            usedIndicator[i].SetActive(false);
        }

        // The else-if chain stops at the first match; when currentItem matches none, for example
        // while it is null, no indicator is lit.
        if (currentItem == Player0[1])
        {
            usedIndicator[0].SetActive(true);
        }
        else if (currentItem == Player1[1])
        {
            usedIndicator[1].SetActive(true);
        }
        else if (currentItem == Player2[1])
        {
            usedIndicator[2].SetActive(true);
        }
        else if (currentItem == Player3[1])
        {
            usedIndicator[3].SetActive(true);
        }
        else if (currentItem == Player4[1])
        {
            usedIndicator[4].SetActive(true);
        }
        else if (currentItem == Player5[1])
        {
            usedIndicator[5].SetActive(true);
        }
        else if (currentItem == Player6[1])
        {
            usedIndicator[6].SetActive(true);
        }
        else if (currentItem == Player7[1])
        {
            usedIndicator[7].SetActive(true);
        }
        else if (currentItem == Player8[1])
        {
            usedIndicator[8].SetActive(true);
        }
    }

    /// <summary>
    /// Each of the eight Buy methods follows this pattern with its own index and the same fixed
    /// price of 200.
    /// </summary>
    public void Item1Buy()
    {
        // A balance equal to the price is enough: 200 points buys the item and leaves 0.
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= 200)
        {
            // Order: deduct, redraw points, save ownership, count the purchase for challenges,
            // then ShopInit to swap the item's objects.
            gameObject.GetComponent<PointsSystem>().globalPoints -= 200;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            item1 = 1;
            // Saved as 1 so ShopInit and later launches read the item as owned.
            PlayerPrefs.SetInt("_item1", item1);
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();

            // Buying does not equip the skin; Item1Use must still be called for that.
            ShopInit();
        }
        else
        {
            // The shortfall shown is price minus balance; 120 points gives 80.
            NotEnough((200 - gameObject.GetComponent<PointsSystem>().globalPoints));
        }
    }

    /// <summary>
    /// Same flow as Item1Buy for item2 and the "_item2" key.
    /// </summary>
    public void Item2Buy()
    {
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= 200)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= 200;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            item2 = 1;
            PlayerPrefs.SetInt("_item2", item2);
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
            ShopInit();

        }
        else
        {
            NotEnough((200 - gameObject.GetComponent<PointsSystem>().globalPoints));
        }
    }

    public void Item3Buy()
    {
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= 200)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= 200;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            item3 = 1;
            PlayerPrefs.SetInt("_item3", item3);
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
            ShopInit();
        }
        else
        {
            NotEnough((200 - gameObject.GetComponent<PointsSystem>().globalPoints));
        }
    }

    public void Item4Buy()
    {
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= 200)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= 200;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            item4 = 1;
            PlayerPrefs.SetInt("_item4", item4);
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
            ShopInit();
        }
        else
        {
            NotEnough((200 - gameObject.GetComponent<PointsSystem>().globalPoints));
        }
    }

    public void Item5Buy()
    {
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= 200)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= 200;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            item5 = 1;
            PlayerPrefs.SetInt("_item5", item5);
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
            ShopInit();
        }
        else
        {
            NotEnough((200 - gameObject.GetComponent<PointsSystem>().globalPoints));
        }
    }

    public void Item6Buy()
    {
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= 200)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= 200;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            item6 = 1;
            PlayerPrefs.SetInt("_item6", item6);
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
            ShopInit();
        }
        else
        {
            NotEnough((200 - gameObject.GetComponent<PointsSystem>().globalPoints));
        }
    }

    public void Item7Buy()
    {
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= 200)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= 200;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            item7 = 1;
            PlayerPrefs.SetInt("_item7", item7);
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
            ShopInit();
        }
        else
        {
            NotEnough((200 - gameObject.GetComponent<PointsSystem>().globalPoints));
        }
    }

    /// <summary>
    /// Same flow for the last item; it relies on Player8 having both entries.
    /// </summary>
    public void Item8Buy()
    {
        if (gameObject.GetComponent<PointsSystem>().globalPoints >= 200)
        {
            gameObject.GetComponent<PointsSystem>().globalPoints -= 200;
            gameObject.GetComponent<PointsSystem>().PointsUpdate();
            item8 = 1;
            PlayerPrefs.SetInt("_item8", item8);
            gameObject.GetComponent<ChallengeSystem>().ShopIncrement();
            ShopInit();
        }
        else
        {
            NotEnough((200 - gameObject.GetComponent<PointsSystem>().globalPoints));
        }        
    }

    /// <summary>
    /// The default skin needs no purchase, so there is no ownership check here.
    /// </summary>
    public void Item0Use()
    {
        currentItem = Player0[1];
        currentSkin = "skin0";
        // Saving the name lets Start restore this skin on the next launch.
        PlayerPrefs.SetString("items", currentSkin);
        globalPlayer.GetComponent<SpriteRenderer>().sprite= playerSkin[0];
        ShopUpdate();
    }

    /// <summary>
    /// When item1 is not owned nothing changes, but ShopUpdate still runs and the previous skin's
    /// indicator stays lit.
    /// </summary>
    public void Item1Use()
    {
        if (item1 == 1)
        {
            currentItem = Player1[1];
            currentSkin = "skin1";
            PlayerPrefs.SetString("items",currentSkin);
            // The sprite index equals the item number.
            globalPlayer.GetComponent<SpriteRenderer>().sprite = playerSkin[1];
        }        
        ShopUpdate();
    }

    public void Item2Use()
    {
        if (item2 == 1)
        {
            currentItem = Player2[1];
            currentSkin = "skin2";
            PlayerPrefs.SetString("items", currentSkin);
            globalPlayer.GetComponent<SpriteRenderer>().sprite = playerSkin[2];
        }       
        ShopUpdate();
    }

    public void Item3Use()
    {
        if (item3 == 1)
        {
            currentItem = Player3[1];
            currentSkin = "skin3";
            PlayerPrefs.SetString("items", currentSkin);
            globalPlayer.GetComponent<SpriteRenderer>().sprite = playerSkin[3];
        }        
        ShopUpdate();
    }

    public void Item4Use()
    {
        if (item4 == 1)
        {
            currentItem = Player4[1];
            currentSkin = "skin4";
            PlayerPrefs.SetString("items", currentSkin);
            globalPlayer.GetComponent<SpriteRenderer>().sprite = playerSkin[4];
        }
        ShopUpdate();
    }

    public void Item5Use()
    {
        if (item5 == 1)
        {
            currentItem = Player5[1];
            currentSkin = "skin5";
            PlayerPrefs.SetString("items", currentSkin);
            globalPlayer.GetComponent<SpriteRenderer>().sprite = playerSkin[5];
        }
        ShopUpdate();
    }

    public void Item6Use()
    {
        if (item6 == 1)
        {
            currentItem = Player6[1];
            currentSkin = "skin6";
            PlayerPrefs.SetString("items", currentSkin);
            globalPlayer.GetComponent<SpriteRenderer>().sprite = playerSkin[6];
        }
        ShopUpdate();
    }

    public void Item7Use()
    {
        if (item7 == 1)
        {
            currentItem = Player7[1];
            currentSkin = "skin7";
            PlayerPrefs.SetString("items", currentSkin);
            globalPlayer.GetComponent<SpriteRenderer>().sprite = playerSkin[7];
        }        
        ShopUpdate();
    }

    /// <summary>
    /// Same pattern as Item1Use with index 8, so Player8, playerSkin[8] and usedIndicator[8] must
    /// all exist.
    /// </summary>
    public void Item8Use()
    {
        if (item8 == 1)
        {
            currentItem = Player8[1];
            currentSkin = "skin8";
            PlayerPrefs.SetString("items", currentSkin);
            globalPlayer.GetComponent<SpriteRenderer>().sprite = playerSkin[8];
        }
        // Runs whether or not the skin was applied, keeping the indicator in step with
        // currentItem.
        ShopUpdate();
    }

}
