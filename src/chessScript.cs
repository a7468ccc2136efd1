/*
 * Sits on each board cell object, keeps the row and column sent to it through Geth and Getw, and
 * on a click sends that pair to the object named gm as createChess.
 */
using System;
using UnityEngine;

[Serializable]
public class chessScript : MonoBehaviour
{
    public int thisheight;

    public int thiswidth;

    public int thistype;

    private GameObject gameM;

    private int[] hw;

    public chessScript()
    {
        // Allocated in the constructor so Geth and Getw can fill it right after Instantiate,
        // before Start.
        this.hw = new int[2];
    }

    public void Start()
    {
        gameM = GameObject.Find("gm");
    }

    public void Update()
    {
    }

    public void OnMouseDown()
    {
        Debug.Log("h=" + thisheight + "  w=" + thiswidth);
        gameM.SendMessage("createChess", hw);
      
    }

    public void Geth(int h)
    {
        thisheight = h;
        hw[0] = h;
    }

    public void Getw(int w)
    {
        thiswidth = w;
        hw[1] = w;
    }

    public void GetType(int type)
    {
        thistype = type;
    }
}
