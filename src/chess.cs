/*
 * Plain data for one board cell: its game object, creation flag, type, color values and grid
 * position.
 */
using System;

[Serializable]
public class chess
{
    public UnityEngine.GameObject chessObject;

    public bool created;

    public int chessType;

    public int c_color;

    public int c_type;

    public int h;

    public int w;
}
