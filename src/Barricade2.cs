/*
 * Runs a row of numbered blocks in the same way as Barricade, but reports to PlayerManager through
 * GetNumber2, reads its own stagger flag and restarts at height 23. A difficulty level sets a
 * number band, each block then gets a label from that band and an unused palette colour, and one
 * label becomes playerNumber. After each pass the row waits a second, re-shows and realigns its
 * blocks and scorer, may stagger some of them, and climbs 23 units.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Barricade2 : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] Blocks;
    public GameObject scorer;
    /// <summary>
    /// Indexed in parallel with Blocks, as is numbers; both must be at least Blocks.Length long.
    /// </summary>
    public TextMesh[] text;
    public string[] numbers;
    public string playerNumber;
    /// <summary>
    /// Exclusive bound for Random.Range, so the band's top value is maxNumberGener minus one.
    /// </summary>
    public int maxNumberGener; 
    public int minNumberGener;
    /// <summary>
    /// Colours already given out in the current GenerateRandom pass; cleared when that pass ends.
    /// </summary>
    List<Color> usedColor = new List<Color>();
    public Color colorToBlock;
    Color[] color;
    public bool spawninCustomModel2;
    // Start is called before the first frame update
    void Start()
    {
        // Assigned only here, so GenerateRandom fails if it is called before Start.
        color = new Color[11] {new Color32(0, 213, 255, 255), new Color32(40, 255, 0, 255), new Color32(241, 255, 0, 255), new Color32(255, 0x5A, 0, 255), new Color32(0, 202, 255, 255), 
                            new Color32(255, 198, 15, 255), new Color32(0, 128, 255, 255), new Color32(255, 121, 0, 255), new Color32(255, 217, 0, 255), new Color32(0, 255, 146, 255), 
                            new Color32(255, 242, 203, 255)};
    }
    /// <summary>
    /// Level 0 yields a 100-wide band and level 1 a 1000-wide band from one random leading digit;
    /// digit 7 gives 700 to 799 or 7000 to 7999. Any other level takes the mixed branch.
    /// </summary>
    public void GenerateRange(int obtiznost){
        if(obtiznost == 0){
            string number1 = Random.Range(0,10).ToString();
            minNumberGener = int.Parse(number1 + "00");
            maxNumberGener = int.Parse(number1 + "99") + 1;
        }
        else if(obtiznost == 1){
            string number1 = Random.Range(0,10).ToString();
            minNumberGener = int.Parse(number1 + "000");
            maxNumberGener = int.Parse(number1 + "999") + 1;
        }
        else{
            string number1 = Random.Range(0,10).ToString();
            // Of five outcomes, one (0) gives a five-digit band such as 70000 to 79999, two (2, 3)
            // a 1000-wide band such as 72000 to 72999, and two (1, 4) a 100-wide band.
            int klikat = Random.Range(0,5);
            if(klikat == 0){
                minNumberGener = int.Parse(number1 + "0000");
                maxNumberGener = int.Parse(number1 + "9999") + 1;
            }
            else if(klikat == 2 || klikat == 3){
                string number2 = Random.Range(0,10).ToString();
                minNumberGener = int.Parse(number1 + number2 + "000");
                maxNumberGener = int.Parse(number1 + number2 + "999") + 1;
            }
            else{
                // The upper bound is exclusive, so number2 is 10 to 98; digits 7 and 12 give 71200
                // to 71299.
                string number2 = Random.Range(10,99).ToString();
                minNumberGener = int.Parse(number1 + number2 + "00");
                maxNumberGener = int.Parse(number1 + number2 + "99") + 1;
            }
        }
    }
    public void GenerateRandom(){
        int j = 0;
        // numbers and text must be at least as long as Blocks.
        for(int i = 0; i < Blocks.Length; i++){
            numbers[i] = Random.Range(minNumberGener, maxNumberGener).ToString();
            text[i].text = numbers[i];
            j = Random.Range(0, color.Length); 
            // Keeps drawing until a colour not yet used in this pass appears, which needs no more
            // blocks than the palette has distinct colours.
            while(usedColor.Contains(color[j])){
                j = Random.Range(0, color.Length);
            }
            Blocks[i].GetComponent<SpriteRenderer>().color = color[j];
            usedColor.Add(color[j]);
            // After the loop, only the final block's colour remains here.
            colorToBlock = Blocks[i].GetComponent<SpriteRenderer>().color;
        }

        // The label is taken from a real block, so playerNumber always appears on the row.
        int rand = Random.Range(0, Blocks.Length);
        playerNumber = numbers[rand];
        // Reached only once playerNumber holds its new value.
        Player.GetComponent<PlayerManager>().GetNumber2();
        usedColor.Clear();
    }

    public void NewPosition(){
        StartCoroutine(NewPosTiming());
    }
    /// <summary>
    /// After a one-second delay, reactivates and levels the blocks and scorer at the row's current
    /// y, then lifts the row by 23.
    /// </summary>
    IEnumerator NewPosTiming(){
        yield return new WaitForSeconds(1);
            for(int i = 0; i <= Blocks.Length-1; i++){
                if(!Blocks[i].activeSelf){
                    Blocks[i].SetActive(true);
                }
                Blocks[i].transform.position = new Vector3(Blocks[i].transform.position.x, gameObject.transform.position.y, 0);
            }
            scorer.transform.position = new Vector3(scorer.transform.position.x, gameObject.transform.position.y, 0);
            if(!spawninCustomModel2){
                transform.position += new Vector3(0, 23, 0);
            }
            else{
                // Draws 0 to 3, choosing a flat row, blocks 0, 3 and 4 lowered 1.1, blocks 1 and 2
                // lowered 1.1, or blocks 1 and 2 raised 1.1. The second pattern indexes Blocks up
                // to 4.
                int rand = Random.Range(0,4);
                if(rand == 0){
                    for(int i = 0; i <= Blocks.Length-1; i++){
                        Blocks[i].transform.position = new Vector3(Blocks[i].transform.position.x, gameObject.transform.position.y, 0);
                    }
                }
                else if(rand == 1){
                    Blocks[0].transform.position = new Vector3(Blocks[0].transform.position.x, gameObject.transform.position.y - 1.1f, 0);
                    Blocks[3].transform.position = new Vector3(Blocks[3].transform.position.x, gameObject.transform.position.y - 1.1f, 0);
                    Blocks[4].transform.position = new Vector3(Blocks[4].transform.position.x, gameObject.transform.position.y - 1.1f, 0);
                }
                else if(rand == 2){
                    Blocks[1].transform.position = new Vector3(Blocks[1].transform.position.x, gameObject.transform.position.y - 1.1f, 0);
                    Blocks[2].transform.position = new Vector3(Blocks[2].transform.position.x, gameObject.transform.position.y - 1.1f, 0);
                }
                else if(rand == 3){
                    Blocks[1].transform.position = new Vector3(Blocks[1].transform.position.x, gameObject.transform.position.y + 1.1f, 0);
                    Blocks[2].transform.position = new Vector3(Blocks[2].transform.position.x, gameObject.transform.position.y + 1.1f, 0);
                }
                else{
                    for(int i = 0; i <= Blocks.Length-1; i++){
                        Blocks[i].transform.position = new Vector3(Blocks[i].transform.position.x, gameObject.transform.position.y, 0);
                    }
                }
                transform.position += new Vector3(0, 23, 0);
            }
    }
    /// <summary>
    /// Leaves block positions alone and returns only the row, here to y 23 rather than Barricade's
    /// 11.5.
    /// </summary>
    public void Restart(){
        for(int i = 0; i < Blocks.Length; i++){
            if(!Blocks[i].activeSelf){
                    Blocks[i].SetActive(true);
            }
        }
        this.gameObject.transform.position = new Vector3(0, 23, 0);
    }
}
