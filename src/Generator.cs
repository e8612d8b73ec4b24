/*
 * Spawns pickups ahead of the player. Each GenerateSet call places either one power-up (shield,
 * x2Score, magnet or bomb) or a mirrored pair of coin columns, all above the player's current
 * height, and each clone is destroyed seven seconds after it is created. GenerateCoins is the
 * shared coin path: the random roll reaches it, and so does every call made while enable is false.
 * Update watches the same enable flag and clears power-ups by tag on every frame while it is off.
 */
using System;
using UnityEngine;

public class Generator : MonoBehaviour
{
    /// <summary>
    /// Prefabs to clone, plus player, whose transform gives the vertical origin for every spawn;
    /// all must be assigned in the Inspector before GenerateSet runs.
    /// </summary>
    public GameObject player, x2Score, numberPoint, magnet, shield, bomb;
    /// <summary>
    /// Scratch positions reused by each spawn; every component is rewritten before use, so nothing
    /// carries over between calls.
    /// </summary>
    private Vector3 powerUpPos, numberPointPos;
    /// <summary>
    /// Master switch: when false, GenerateSet spawns nothing at all.
    /// </summary>
    public bool enableGenerator = true;

    /// <summary>
    /// When false, only coins are spawned and Update keeps removing power-ups each frame.
    /// </summary>
    public bool enable = true;

    /// <summary>
    /// Spawns one set per call; the caller sets the pace, so the spacing between sets depends on
    /// how often this is invoked.
    /// </summary>
    public void GenerateSet()
    {
        if(enableGenerator){
            if (enable)
            {
                // The int overload excludes the upper bound, so choice runs 0 to 10: shield, x2 and
                // magnet 1/11 each, bomb 2/11, coins 6/11.
                int choice = UnityEngine.Random.Range(0, 11);
                if (choice == 0)
                {
                    // x stays within ±2.25, the same lateral band the coin columns use.
                    powerUpPos.x = UnityEngine.Random.Range(-2.25f, 2.25f);
                    // The int overload with bounds 15 and 16 can only return 15, so power-ups
                    // appear exactly 15 units above the player.
                    powerUpPos.y = player.transform.position.y + UnityEngine.Random.Range(15, 16);
                    powerUpPos.z = 0f;
                    // Delayed Destroy removes the clone after 7 seconds whether or not it was
                    // collected, which bounds how many spawned objects stay alive.
                    Destroy(Instantiate(shield, powerUpPos, Quaternion.identity), 7f);
                }
                else if (choice == 1)
                {
                    powerUpPos.x = UnityEngine.Random.Range(-2.25f, 2.25f);
                    powerUpPos.y = player.transform.position.y + UnityEngine.Random.Range(15, 16);
                    powerUpPos.z = 0f;
                    Destroy(Instantiate(x2Score, powerUpPos, Quaternion.identity), 7f);
                }
                else if (choice == 2)
                {
                    powerUpPos.x = UnityEngine.Random.Range(-2.25f, 2.25f);
                    powerUpPos.y = player.transform.position.y + UnityEngine.Random.Range(15, 16);
                    powerUpPos.z = 0f;
                    Destroy(Instantiate(magnet, powerUpPos, Quaternion.identity), 7f);
                }
                else if (choice == 3 || choice == 4)
                {
                    powerUpPos.x = UnityEngine.Random.Range(-2.25f, 2.25f);
                    // Bombs sit at a fixed 18 above the player, three units beyond the other
                    // power-ups.
                    powerUpPos.y = player.transform.position.y + 18;
                    powerUpPos.z = 0f;
                    Destroy(Instantiate(bomb, powerUpPos, Quaternion.identity), 7f);
                }
                else
                {
                    GenerateCoins();
                }
            }
            else
            {
                // With enable off the roll is skipped and coins are the only outcome.
                GenerateCoins();
            }
        }
    }

    /// <summary>
    /// Runs every frame, so while enable is false any power-ups still present keep being removed.
    /// </summary>
    void Update(){
        if(!enable){
            ResetAll();
        }
    }

    /// <summary>
    /// FindWithTag returns a single object, so each pass removes at most one object per tag, and
    /// extra copies go on later frames. FindWithTag throws when a tag is not defined in the
    /// project; each empty catch keeps that from skipping the remaining tags.
    /// </summary>
    void ResetAll(){
        try{
            Destroy(GameObject.FindWithTag("magnet"));
        }
        catch{}
        try{
            Destroy(GameObject.FindWithTag("x2"));
        }
        catch{}
        try{
            Destroy(GameObject.FindWithTag("Shield"));
        }
        catch{}
        try{
            Destroy(GameObject.FindWithTag("bomb"));
        }
        catch{}
    }

    /// <summary>
    /// Spawns two vertical coin columns at x and -x that share one height. Rolls 0, 3 and 4 give
    /// three coins per column, six in total. Rolls 1 and 2 give two coins per column, four in
    /// total, placed one unit lower.
    /// </summary>
    void GenerateCoins()
    {
        int choice = UnityEngine.Random.Range(0, 5);
        if (choice == 0)
        {
            float x = UnityEngine.Random.Range(-2.25f, 2.25f);
            // Rejects x inside (-0.6, 0.6), so the column at x and its mirror at -x are at least
            // 1.2 apart.
            while (x > -0.6 && x < 0.6)
            {
                x = UnityEngine.Random.Range(-2.25f, 2.25f);
            }
            float height;
            // Always 15, because the int overload excludes 16.
            height = UnityEngine.Random.Range(15, 16);
            // offset takes 0.9, 1.8 and 2.7, so with height 15 coins land 15.9, 16.8 and 17.7 above
            // the player.
            for (float offset = 0.9f; offset <= 2.7f; offset = offset + 0.9f)
            {
                numberPointPos.x = x;
                numberPointPos.y = player.transform.position.y + height + offset;
                numberPointPos.z = 0f;
                Destroy(Instantiate(numberPoint, numberPointPos, Quaternion.identity), 7f);
            }
            // Mirroring across zero puts the second column on the opposite side, and the earlier
            // rejection keeps the two columns at least 1.2 apart.
            x = x * (-1);
            for (float offset = 0.9f; offset <= 2.7f; offset = offset + 0.9f)
            {
                numberPointPos.x = x;
                numberPointPos.y = player.transform.position.y + height + offset;
                numberPointPos.z = 0f;
                Destroy(Instantiate(numberPoint, numberPointPos, Quaternion.identity), 7f);
            }
        }
        else if (choice == 1)
        {
            float x = UnityEngine.Random.Range(-2.25f, 2.25f);
            float height;
            // Always 14; with offsets 0.9 and 1.8 the two coins sit 14.9 and 15.8 above the
            // player.
            height = UnityEngine.Random.Range(14, 15);
            while (x > -0.6 && x < 0.6)
            {
                x = UnityEngine.Random.Range(-2.25f, 2.25f);
            }

            // The bound of 1.8 stops the loop after two coins, not three.
            for (float offset = 0.9f; offset <= 1.8f; offset = offset + 0.9f)
            {
                numberPointPos.x = x;
                numberPointPos.y = player.transform.position.y + height + offset;
                numberPointPos.z = 0f;
                Destroy(Instantiate(numberPoint, numberPointPos, Quaternion.identity), 7f);
            }
            x = x * (-1);

            for (float offset = 0.9f; offset <= 1.8f; offset = offset + 0.9f)
            {
                numberPointPos.x = x;
                numberPointPos.y = player.transform.position.y + height + offset;
                numberPointPos.z = 0f;
                Destroy(Instantiate(numberPoint, numberPointPos, Quaternion.identity), 7f);
            }
        }
        else if (choice == 2)
        {
            float x = UnityEngine.Random.Range(-2.25f, 2.25f);
            float height;
            // Same layout as roll 1, which gives the two-coin pattern a 2/5 chance.
            height = UnityEngine.Random.Range(14, 15);
            while (x > -0.6 && x < 0.6)
            {
                x = UnityEngine.Random.Range(-2.25f, 2.25f);
            }

            for (float offset = 0.9f; offset <= 1.8f; offset = offset + 0.9f)
            {
                numberPointPos.x = x;
                numberPointPos.y = player.transform.position.y + height + offset;
                numberPointPos.z = 0f;
                Destroy(Instantiate(numberPoint, numberPointPos, Quaternion.identity), 7f);
            }
            x = x * (-1);

            for (float offset = 0.9f; offset <= 1.8f; offset = offset + 0.9f)
            {
                numberPointPos.x = x;
                numberPointPos.y = player.transform.position.y + height + offset;
                numberPointPos.z = 0f;
                Destroy(Instantiate(numberPoint, numberPointPos, Quaternion.identity), 7f);
            }
        }
        else
        {
            // Rolls 3 and 4 land here and repeat roll 0's three-coin layout, so that layout has a
            // 3/5 chance overall.
            float x = UnityEngine.Random.Range(-2.25f, 2.25f);
            while(x>-0.6&&x<0.6){
                x = UnityEngine.Random.Range(-2.25f, 2.25f);
            }
            float height;
            height = UnityEngine.Random.Range(15, 16);
            for (float offset = 0.9f; offset <= 2.7f; offset = offset + 0.9f)
            {
                numberPointPos.x = x;
                numberPointPos.y = player.transform.position.y + height + offset;
                numberPointPos.z = 0f;
                Destroy(Instantiate(numberPoint, numberPointPos, Quaternion.identity), 7f);
            }
            x = x * (-1);
            for (float offset = 0.9f; offset <= 2.7f; offset = offset + 0.9f)
            {
                numberPointPos.x = x;
                numberPointPos.y = player.transform.position.y + height + offset;
                numberPointPos.z = 0f;
                Destroy(Instantiate(numberPoint, numberPointPos, Quaternion.identity), 7f);
            }
        }
    }
}
