/*
 * Runs a two-player colouring game on a 7 by 7 board of clickable cells. Start fills every cell
 * with a placeholder object and picks random blue and red target counts. Each cell click sent to
 * createChess places a piece for the side to move, recolours neighbouring cells in the selected
 * pattern through effect, and updates the pattern cooldowns. Update sets the active side from the
 * parity of step, reads keys 1 to 3 to pick a pattern and Space for round-end counters, and spawns
 * p1 and p2 once the board counts match both targets. The UI Text fields are rewritten after each
 * counter changes.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class NewMap : MonoBehaviour
{
    public GameObject p1;
    public GameObject p2;

    public AudioSource sound;

    private int row;
    private int column;

    /// <summary>
    /// Every loop here walks rows from 1 through height and columns from 1 through width, so cells
    /// are addressed from 1, not 0.
    /// </summary>
    private ChessBoard generatedMap;

    /// <summary>
    /// Prefabs by index: 0 is the placeholder built in Start, 1 and 2 are the pieces for chessType
    /// 1 and 2, and 4 and 5 are the markers spawned above a placed piece of type 1 or 2.
    /// </summary>
    public GameObject[] chessNum = new GameObject[6];

    /// <summary>
    /// 1 is blue and 2 is red. Update rewrites it from step every frame, so a value set elsewhere
    /// lasts at most until the next frame.
    /// </summary>
    public int currentChessType = 1;
    /// <summary>
    /// Selected pattern: 1 is the eight surrounding cells, 2 the four diagonal cells, 3 the four
    /// orthogonal cells.
    /// </summary>
    public int currentEffect = 1;

    /// <summary>
    /// A cell at row r, column c sits at transform.position + (r*100+200, -210, c*100-200), so row
    /// 1, column 1 lands at offset (300, -210, -100).
    /// </summary>
    private int tunex = 200;
    private int tuney = -210;
    private int tunez = -200;


    /// <summary>
    /// Count of placed pieces. Even means blue moves, odd means red, so Update switches the active
    /// side whenever this changes.
    /// </summary>
    private int step;

    /// <summary>
    /// Pattern indicators; each selection shows one and hides the other two.
    /// </summary>
    private GameObject arrow1;

    private GameObject arrow2;

    private GameObject arrow3;

    /// <summary>
    /// Counts of cells with chessType 1 and 2, recomputed by a full board scan at the end of
    /// effect.
    /// </summary>
    private int bluenum;

    private int rednum;

    /// <summary>
    /// Random targets set once in Start; together they always add up to the cell count.
    /// </summary>
    private int targetblue;

    private int targetred;

    /// <summary>
    /// Set once the targets are met, so the win objects spawn only one time.
    /// </summary>
    private bool win;
    public Text Lvtext;
    public Text Scoretext;
    public Text Chosentext;
    public Text Steptext;
    public Text CrossCDtext;
    public Text SquarCDtext;
    public Text CornerCDtext;
    public Text SwapCDtext;
    public Text Bluetext;
    public Text Redtext;

    int Score = 0;
    int Lvnum = 1;
    /// <summary>
    /// Cooldowns of the cross, corner and square patterns; a pattern can be selected only while its
    /// value is 0.
    /// </summary>
    int Cross = 0;
    int Squar = 0;
    int Corner = 0;
    string Chosen = "null";


    public void Start()
    {
        currentChessType =1 ;
        currentEffect =1 ;

        // Blue is shown active first because step starts at 0.
        GameObject.Find("SphereBlue").SendMessage("activePart");
        GameObject.Find("SphereRed").SendMessage("unactivePart");
        arrow1 = GameObject.Find("arrow1");
        arrow2 = GameObject.Find("arrow2");
        arrow3 = GameObject.Find("arrow3");
        arrow2.SetActive(false);
        arrow3.SetActive(false);
        generatedMap = new ChessBoard(7,7);
        row = 1;
        while (row<=generatedMap.height)
        {
            column = 1;
            while(column<=generatedMap.width)
            {
                // Coordinates are stored on the cell and sent to the spawned object's Geth and
                // Getw, so a click on that object can report its cell back.
                generatedMap.getChess(row, column).h = row;
                generatedMap.getChess(row, column).w = column;
                generatedMap.getChess(row, column).chessObject = (GameObject)(Instantiate(chessNum[0], transform.position+new Vector3(row*100+tunex,tuney,column*100+tunez), transform.rotation));
                generatedMap.getChess(row, column).chessObject.SendMessage("Geth", generatedMap.getChess(row, column).h);
                generatedMap.getChess(row, column).chessObject.SendMessage("Getw", generatedMap.getChess(row, column).w);
                column++;
            }
            row++;
        }
        // setTarget must run before SetBlue and SetRed, which print the targets beside the counts.
        setTarget();
        SetBlue(0);
        SetRed(0);
        Lvtext.text = "Level " + Lvnum;
        Scoretext.text = "Score " + Score;
        Chosentext.text = "Chosen " + Chosen;
        CrossCDtext.text = "CD :" + Cross;
        CornerCDtext.text = "CD :" + Corner;
        SquarCDtext.text = "CD :" + Squar;
        SwapCDtext.text = "SwapNoCD";
        AddStep();
       
    }
    public void Update()
    {
       // The sphere messages are sent only when the side actually changes, so they fire once per
       // placement rather than every frame.
       if(step %2 == 0)
            {
            if(currentChessType!=1)
            {
                currentChessType = 1;
                GameObject.Find("SphereBlue").SendMessage("activePart");
                GameObject.Find("SphereRed").SendMessage("unactivePart");
            }
           
        }
        else
        {
            if (currentChessType != 2)
            {
                currentChessType = 2;
                GameObject.Find("SphereRed").SendMessage("activePart");
                GameObject.Find("SphereBlue").SendMessage("unactivePart");
            }
        }

        // Keys 1, 2 and 3 select the square, corner and cross patterns.
        if (Input.GetKeyDown("1"))
        {
            // A pattern can only be selected while its cooldown is 0.
            if (currentEffect !=1 && Squar ==0)
            {
                currentEffect = 1;
                arrow1.SetActive(true);
                arrow2.SetActive(false);
                arrow3.SetActive(false);
            }
           
        } else if (Input.GetKeyDown("2"))
        {
            if (currentEffect != 2 && Corner ==0)
            {
                currentEffect = 2;
                arrow2.SetActive(true);
                arrow1.SetActive(false);
                arrow3.SetActive(false);
            }
            
        }else if (Input.GetKeyDown("3"))
        {
            if (currentEffect != 3 && Cross ==0)
            {
                currentEffect = 3;
                arrow3.SetActive(true);
                arrow1.SetActive(false);
                arrow2.SetActive(false);
            }
           
        }


        // Space runs the round-end updates: level +1, score +10000, the Love choice, and one point
        // off every cooldown, down to 0 at the least.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            LvUp();
            AddScore();
            // AddStep only redraws the step label; step itself is unchanged, so Space does not
            // switch sides.
            AddStep();
            ChosenLove();
            ReduceCD();
        }

        // targetblue + targetred equals 49, so a match on both means every cell is coloured with
        // exactly the target split; win blocks a second spawn on later frames.
        if(bluenum== targetblue && rednum == targetred && win==false)
        {
            win = true;
            Instantiate(p1, transform.position + new Vector3(426, 162, 48), Quaternion.identity);
            Instantiate(p2, transform.position + new Vector3(573, -91, 126), Quaternion.identity);
        }
     


    }

    public void createChess(int[] hw)
    {
        // hw is [row, column] as set through Geth and Getw on the clicked cell object.
        chess cell = generatedMap.getChess(hw[0], hw[1]);

        // Only an unplaced cell accepts a piece; cells recoloured by effect keep created false and
        // can still be clicked.
        if (cell.created == false)
        {
            cell.created = true;
            // The next Update hands the turn to the other side, but currentChessType stays the
            // mover's colour for the rest of this call.
            step++;
            AddStep();
            
            
            cell.chessType = currentChessType;
            // The old object is destroyed, and its replacement is spawned at the same grid
            // position and told its coordinates again.
            Destroy(cell.chessObject);
            cell.chessObject = (GameObject)(Instantiate(chessNum[currentChessType], transform.position + new Vector3(cell.h * 100 + tunex, tuney, cell.w * 100 + tunez), transform.rotation));
            cell.chessObject.SendMessage("Geth", cell.h);
            cell.chessObject.SendMessage("Getw", cell.w);
            // The marker sits 100 higher and 20 lower on z than the piece; unlike the piece, it is
            // not stored on the cell.
            if (currentChessType == 1)
                Instantiate(chessNum[4], transform.position + new Vector3(cell.h * 100 + tunex, tuney+100,(cell.w * 100 + tunez-20)), transform.rotation);
            else if (currentChessType == 2)
                Instantiate(chessNum[5], transform.position + new Vector3(cell.h * 100 + tunex, tuney + 100, (cell.w * 100 + tunez -20)), transform.rotation);

            // effect runs before the cooldown update, so it uses the pattern the player had
            // selected.
            effect(hw[0], hw[1]);
            // The used pattern gets its cooldown (square 2, corner and cross 1) and each other
            // nonzero cooldown drops by 1. Example: square used with Corner 1 and Cross 0 gives
            // Squar 2, Corner 0, Cross 0, and SearchCD then selects corner.
            if (currentEffect ==1)
            {
                Squar = 2;
                SquarCD();

                if (Corner != 0)
                {
                    Corner = Corner - 1;
                    CornerCD();
                }


                if (Cross != 0)
                {
                    Cross = Cross - 1;
                    CrossCD();
                }
                SearchCD();

            }else if (currentEffect == 2)
            {
                Corner = 1;
                CornerCD();
                if (Squar != 0)
                {
                    Squar = Squar - 1;
                    SquarCD();
                }


                if (Cross != 0)
                {
                    Cross = Cross - 1;
                    CrossCD();
                }
                SearchCD();
            }else if (currentEffect == 3)
            {
                Cross = 1;
                CrossCD();
                if (Corner != 0)
                {
                    Corner = Corner - 1;
                    CornerCD();
                }


                if (Squar != 0)
                {
                    Squar = Squar - 1;
                    SquarCD();
                }
                SearchCD();
            }

        }
    }
    /// <summary>
    /// Recolours the neighbours of cell (h, w) to currentChessType in the selected pattern,
    /// skipping positions off the board, then recounts both colours. The centre cell is left to
    /// createChess. Example: square at (1, 1) changes only (1, 2), (2, 1) and (2, 2).
    /// </summary>
    public void effect(int h, int w)
    {
        int a;
        int b;
        if(currentEffect == 1)
        {
            for( a = -1; a <= 1; a++)
            {
                for( b = -1; b <= 1; b++)
                {
                    if (a == 0 && b == 0)
                    {
                        continue;
                    }
                    else {
                        if (h + a >= 1 && h + a <= generatedMap.height && w + b >= 1 && w + b <= generatedMap.width)
                        {

                            generatedMap.getChess(h + a, w + b).chessType = currentChessType;
                            Destroy(generatedMap.getChess(h + a, w + b).chessObject);
                            generatedMap.getChess(h + a, w + b).chessObject = (GameObject)(Instantiate(chessNum[currentChessType],
                                 transform.position + new Vector3((h + a) * 100 + tunex, tuney, (w + b) * 100 + tunez), transform.rotation));
                            generatedMap.getChess(h + a, w + b).h = h + a;
                            generatedMap.getChess(h + a, w + b).w = w + b;
                            generatedMap.getChess(h + a, w + b).chessObject.SendMessage("Geth", generatedMap.getChess(h + a, w + b).h);
                            generatedMap.getChess(h + a, w + b).chessObject.SendMessage("Getw", generatedMap.getChess(h + a, w + b).w);
                        }
                    }

                }
            }

        }
        // Corner pattern: only offsets where both a and b are 1 or -1.
        if (currentEffect == 2)
        {
            for (a = -1; a <= 1; a++)
            {
                for (b = -1; b <= 1; b++)
                {
                    if (a ==1 || a == -1)
                    {
                        if (b == 1 || b == -1)
                        {
                            if (h + a >= 1 && h + a <= generatedMap.height && w + b >= 1 && w + b <= generatedMap.width)
                            {

                                generatedMap.getChess(h + a, w + b).chessType = currentChessType;
                                Destroy(generatedMap.getChess(h + a, w + b).chessObject);
                                generatedMap.getChess(h + a, w + b).chessObject = (GameObject)(Instantiate(chessNum[currentChessType],
                                     transform.position + new Vector3((h + a) * 100 + tunex, tuney, (w + b) * 100 + tunez), transform.rotation));
                                generatedMap.getChess(h + a, w + b).h = h + a;
                                generatedMap.getChess(h + a, w + b).w = w + b;
                                generatedMap.getChess(h + a, w + b).chessObject.SendMessage("Geth", generatedMap.getChess(h + a, w + b).h);
                                generatedMap.getChess(h + a, w + b).chessObject.SendMessage("Getw", generatedMap.getChess(h + a, w + b).w);
                            }
                        }
                        else continue;

                    }
                    else continue;

                }
            }
        }
        // Cross pattern: offsets where exactly one of a and b is 1 or -1.
        if (currentEffect == 3)
        {
            for (a = -1; a <= 1; a++)
            {
                for (b = -1; b <= 1; b++)
                {
                    if ((a == 1 || a == -1) && b == 0)
                    {
                    
                        if (h + a >= 1 && h + a <= generatedMap.height && w + b >= 1 && w + b <= generatedMap.width)
                        {

                            generatedMap.getChess(h + a, w + b).chessType = currentChessType;
                            Destroy(generatedMap.getChess(h + a, w + b).chessObject);
                            generatedMap.getChess(h + a, w + b).chessObject = (GameObject)(Instantiate(chessNum[currentChessType],
                                 transform.position + new Vector3((h + a) * 100 + tunex, tuney, (w + b) * 100 + tunez), transform.rotation));
                            generatedMap.getChess(h + a, w + b).h = h + a;
                            generatedMap.getChess(h + a, w + b).w = w + b;
                            generatedMap.getChess(h + a, w + b).chessObject.SendMessage("Geth", generatedMap.getChess(h + a, w + b).h);
                            generatedMap.getChess(h + a, w + b).chessObject.SendMessage("Getw", generatedMap.getChess(h + a, w + b).w);
                       
                        }
                    }
                    else if ((b == 1 || b == -1) && a == 0)
                    {
                 
                        if (h + a >= 1 && h + a <= generatedMap.height && w + b >= 1 && w + b <= generatedMap.width)
                        {

                            generatedMap.getChess(h + a, w + b).chessType = currentChessType;
                            Destroy(generatedMap.getChess(h + a, w + b).chessObject);
                            generatedMap.getChess(h + a, w + b).chessObject = (GameObject)(Instantiate(chessNum[currentChessType],
                                 transform.position + new Vector3((h + a) * 100 + tunex, tuney, (w + b) * 100 + tunez), transform.rotation));
                            generatedMap.getChess(h + a, w + b).h = h + a;
                            generatedMap.getChess(h + a, w + b).w = w + b;
                            generatedMap.getChess(h + a, w + b).chessObject.SendMessage("Geth", generatedMap.getChess(h + a, w + b).h);
                            generatedMap.getChess(h + a, w + b).chessObject.SendMessage("Getw", generatedMap.getChess(h + a, w + b).w);
                        }
                    }
                    else
                    {
           
                       continue;
                    }

                }
            }
        }

        // A full rescan is needed because recolouring can turn a cell from one colour to the
        // other; cells of any other type count toward neither total.
        bluenum = 0;
        rednum = 0;
        row = 1;
        while (row <= generatedMap.height)
        {

            column = 1;
            while (column <= generatedMap.width)
            {
                if (generatedMap.getChess(row, column).chessType == 1)
                    bluenum++;
                else if (generatedMap.getChess(row, column).chessType == 2)
                    rednum++;
                column++;
            }
            row++;
        }
        SetBlue(bluenum);
        SetRed(rednum);
        Debug.Log( "blue:" + bluenum + " red:" +rednum);
    }


        public void LvUp()
    {
        Lvnum++;
        Lvtext.text = "Level " + Lvnum;
    }
    public void AddScore()
    {
        // Fixed 10000 points per Space press.
        Score = Score + 10000;
        Scoretext.text = "Score " + Score;
    }
    public void AddStep()
    {
        Steptext.text = "Step " + step;
    }
    public void ChosenFreedom()
    {
        Chosen = "Freedom";
        Chosentext.text = "Chosen " + Chosen;
    }
    public void ChosenJustice()
    {
        Chosen = "Justice";
        Chosentext.text = "Chosen " + Chosen;
    }
    public void ChosenLove()
    {

        Chosen = "Love";
        Chosentext.text = "Chosen " + Chosen;
    }
    public void CrossCD()
    {
        CrossCDtext.text = "CD :" + Cross;
    }
    public void CornerCD()
    {
        CornerCDtext.text = "CD :" + Corner;
    }
    public void SquarCD()
    {
        SquarCDtext.text = "CD :" + Squar;
    }
    /// <summary>
    /// Lowers every cooldown by one, down to 0 at the least.
    /// </summary>
    public void ReduceCD()
    {
         Cross = Math.Max(Cross-1, 0);
         Corner = Math.Max(Corner-1, 0);
         Squar = Math.Max(Squar-1, 0);

        CrossCDtext.text = "CD :" + Cross;
        CornerCDtext.text = "CD :" + Corner;
        SquarCDtext.text = "CD :" + Squar;
    }
    /// <summary>
    /// The label shows the current count against the target, for example "blue :12  / 30".
    /// </summary>
    public void SetBlue(int n)
    {
        Bluetext.text = "blue :" + n + "  / "+targetblue;

    }
    public void SetRed(int n)
    {
        Redtext.text = "red :" + n + "  / "+targetred;
    }
    /// <summary>
    /// Selects the first pattern with zero cooldown, checking square, then corner, then cross; if
    /// none is 0, currentEffect keeps its value and only its arrow is shown again.
    /// </summary>
    public void SearchCD()
    {
        if (Squar ==0){

            currentEffect = 1;
        }
        else if (Corner==0){

            currentEffect = 2;
        }
        else if (Cross==0){

            currentEffect = 3;
        }
        if (currentEffect == 1)
        {
            arrow1.SetActive(true);
            arrow2.SetActive(false);
            arrow3.SetActive(false);
        }
        else if (currentEffect == 2)
        {
            arrow2.SetActive(true);
            arrow1.SetActive(false);
            arrow3.SetActive(false);
        }else if (currentEffect == 3)
        {
            arrow3.SetActive(true);
            arrow1.SetActive(false);
            arrow2.SetActive(false);
        }
    }
    public void setTarget()
    {
        // Random.Range with ints excludes the upper bound, so on a 7 by 7 board targetblue is 0 to
        // 48 and targetred is 49 minus it, for example 20 and 29.
        targetblue = UnityEngine.Random.Range(0, generatedMap.height*generatedMap.width);
        targetred = generatedMap.height* generatedMap.width - targetblue;
        Debug.Log(targetblue + " " + targetred);
    }



}
