/*
 * Runs one row of numbered, coloured blocks that is repeatedly lifted up the level. GenerateRange
 * picks a number band from a difficulty level, and GenerateRandom then writes a number from that
 * band on each block. GenerateRandom also gives each block a different palette colour, copies one
 * block's number into playerNumber and notifies the PlayerManager on Player. NewPosition waits a
 * second, shows and realigns the blocks and scorer, may stagger some blocks, then lifts the row 23
 * units. Restart returns the row to height 11.5.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Barricade : MonoBehaviour
{
    public GameObject Player;
    public GameObject[] Blocks;
    public GameObject scorer;
    /// <summary>
    /// text, numbers and Blocks share indices, so text and numbers need at least as many entries as
    /// Blocks.
    /// </summary>
    public TextMesh[] text;
    public string[] numbers;
    public string playerNumber;
    /// <summary>
    /// Exclusive upper bound for Random.Range, hence the +1 in GenerateRange; minNumberGener is
    /// inclusive.
    /// </summary>
    public int maxNumberGener; 
    public int minNumberGener;
    /// <summary>
    /// Holds the colours handed out during the current GenerateRandom pass and is emptied at the
    /// end of it.
    /// </summary>
    List<Color> usedColor = new List<Color>();
    Color[] color;
    public Color colorToBlock;
    public bool spawninCustomModel;
    // Start is called before the first frame update
    void Start()
    {
        // The palette stays null until Start runs, so GenerateRandom needs Start to have run
        // first.
        color = new Color[11] {new Color32(0, 213, 255, 255), new Color32(40, 255, 0, 255), new Color32(241, 255, 0, 255), new Color32(255, 0x5A, 0, 255), new Color32(0, 202, 255, 255), 
                            new Color32(255, 198, 15, 255), new Color32(0, 128, 255, 255), new Color32(255, 121, 0, 255), new Color32(255, 217, 0, 255), new Color32(0, 255, 146, 255), 
                            new Color32(255, 242, 203, 255)};
        usedColor.Clear();
    }
    /// <summary>
    /// Builds the band by appending digits to a random leading digit: level 0 with digit 4 gives
    /// 400 to 499, and level 1 with 4 gives 4000 to 4999. A leading 0 parses away, so digit 0 at
    /// level 0 gives 0 to 99.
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
            // klikat is 0 to 4: 0 gives a 10000-wide band, 2 or 3 a 1000-wide band, and 1 or 4 a
            // 100-wide band.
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
                // Random.Range(10,99) yields 10 to 98, keeping number2 two digits; digits 3 and 45
                // give 34500 to 34599.
                string number2 = Random.Range(10,99).ToString();
                minNumberGener = int.Parse(number1 + number2 + "00");
                maxNumberGener = int.Parse(number1 + number2 + "99") + 1;
            }
        }
    }
    public void GenerateRandom(){
        int j = 0;
        for(int i = 0; i < Blocks.Length; i++){
            // Each number is drawn independently, so two blocks can show the same value.
            numbers[i] = Random.Range(minNumberGener, maxNumberGener).ToString();
            text[i].text = numbers[i];
            j = Random.Range(0, color.Length); 
            // Redraws until a colour unused in this pass turns up, so this only ends if Blocks has
            // no more entries than the palette has distinct colours.
            while(usedColor.Contains(color[j])){
                j = Random.Range(0, color.Length);
            }
            Blocks[i].GetComponent<SpriteRenderer>().color = color[j];
            usedColor.Add(color[j]);
            // Overwritten on each pass, so after the loop it holds the last block's colour.
            colorToBlock = Blocks[i].GetComponent<SpriteRenderer>().color;
        }

        // playerNumber copies the number at a random block index, so it always matches one block's
        // label.
        int rand = Random.Range(0, Blocks.Length);
        playerNumber = numbers[rand];
        // Called only after playerNumber holds its new value.
        Player.GetComponent<PlayerManager>().GetNumber();
        usedColor.Clear();
    }
    public void NewPosition(){
        StartCoroutine(NewPosTiming());
    }
    /// <summary>
    /// Blocks and scorer take the row's y before the 23-unit lift, so they get the height from
    /// before the lift.
    /// </summary>
    IEnumerator NewPosTiming(){
        yield return new WaitForSeconds(1);
            for(int i = 0; i < Blocks.Length; i++){
                if(!Blocks[i].activeSelf){
                    Blocks[i].SetActive(true);
                }
                Blocks[i].transform.position = new Vector3(Blocks[i].transform.position.x, gameObject.transform.position.y, 0);
            }
            scorer.transform.position = new Vector3(scorer.transform.position.x, gameObject.transform.position.y, 0);
            if(!spawninCustomModel){
                transform.position += new Vector3(0, 23, 0);
            }
            else{
                // Random.Range(0,4) gives 0 to 3. Case 0 keeps the row flat, 1 drops blocks 0, 3
                // and 4 by 1.1, 2 drops blocks 1 and 2, and 3 raises blocks 1 and 2. Case 1 needs
                // at least five blocks.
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
    /// Re-shows hidden blocks without moving them; only the row itself is repositioned.
    /// </summary>
    public void Restart(){
        for(int i = 0; i < Blocks.Length; i++){
            if(!Blocks[i].activeSelf){
                    Blocks[i].SetActive(true);
            }
        }
        // Barricade2 restarts at 23, so the two rows begin 11.5 apart, half the 23-unit lift that
        // each applies.
        this.gameObject.transform.position = new Vector3(0, 11.5f, 0);
    }
}
