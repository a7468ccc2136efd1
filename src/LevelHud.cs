/*
 * Keeps level, score, step, a chosen value and three cooldown counters, and mirrors each into its
 * own UI Text label. Start writes every label once from the starting values; after that each
 * method changes one or more counters and rewrites only their labels. Pressing Space runs a fixed
 * chain of those methods in one frame. Cooldown counters rise when a skill method is called and
 * fall by one per reduction, never below zero.
 */
using System;

[Serializable]
public class LevelHud : UnityEngine.MonoBehaviour
{
    public UnityEngine.UI.Text Lvtext;

    public UnityEngine.UI.Text Scoretext;

    public UnityEngine.UI.Text Chosentext;

    public UnityEngine.UI.Text Steptext;

    public UnityEngine.UI.Text CrossCDtext;

    public UnityEngine.UI.Text SquarCDtext;

    public UnityEngine.UI.Text CornerCDtext;

    public UnityEngine.UI.Text SwapCDtext;

    private int Score;

    private int Lvnum;

    private int Step;

    private int Cross;

    private int Squar;

    private int Corner;

    private string Chosen;

    public LevelHud()
    {
        // Chosen holds the word null as text, so the label reads Chosen null until a choice method
        // runs.
        Chosen = "null";
    }

    public virtual void Start()
    {
        // op_Addition joins the prefix with the value as text, so a level of 0 shows Level 0.
        Lvtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level ", Lvnum);
        Scoretext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score ", Score);
        Chosentext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Chosen ", Chosen);
        CrossCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Cross);
        CornerCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Corner);
        SquarCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Squar);
        Steptext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Step ", Step);
        // Swap has no counter, so its label is set once to fixed text and never updated.
        SwapCDtext.text = "SwapNoCD";
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Space))
        {
            // One press raises level and step by 1, adds 10000 to score, selects Love and lowers
            // each cooldown once; from Score 0 it shows Score 10000.
            LevelUp();
            AddScore();
            AddStep();
            ChosenLove();
            ReduceCD();
        }
    }

    public virtual void LevelUp()
    {
        Lvnum++;
        Lvtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Level ", Lvnum);
    }

    public virtual void AddScore()
    {
        Score += 10000;
        Scoretext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Score ", Score);
    }

    public virtual void AddStep()
    {
        Step++;
        Steptext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Step ", Step);
    }

    public virtual void ChosenFreedom()
    {
        Chosen = "Freedom";
        Chosentext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Chosen ", Chosen);
    }

    public virtual void ChosenJustice()
    {
        Chosen = "Justice";
        Chosentext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Chosen ", Chosen);
    }

    public virtual void ChosenLove()
    {
        Chosen = "Love";
        Chosentext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("Chosen ", Chosen);
    }

    public virtual void CrossCD()
    {
        Cross++;
        CrossCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Cross);
    }

    public virtual void CornerCD()
    {
        Corner++;
        CornerCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Corner);
    }

    public virtual void SquarCD()
    {
        // The square cooldown rises by 2 per call, so it needs two reductions to reach 0, against
        // one for cross and corner.
        Squar = Squar + 2;
        SquarCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Squar);
    }

    public virtual void ReduceCD()
    {
        // Every counter is lowered by one, down to 0 at the least.
        Cross = Math.Max(Cross - 1, 0);
        Corner = Math.Max(Corner - 1, 0);
        Squar = Math.Max(Squar - 1, 0);
        // Labels are written after clamping, so they show 0 rather than a negative count.
        CrossCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Cross);
        CornerCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Corner);
        SquarCDtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("CD :", Squar);
    }

    public virtual void Main()
    {
    }
}
