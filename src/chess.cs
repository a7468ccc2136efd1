using System;

[Serializable]
public class chess
{
    public UnityEngine.GameObject chessObject;

    public bool created;

    public int chessType = default(int);

    public int c_color = default(int);

    public int c_type = default(int);

    public int h = default(int);

    public int w = default(int);
}
