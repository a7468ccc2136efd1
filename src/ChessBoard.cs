/*
 * Stores a height-by-width grid of chess cells in one flat row-major array and reads cells by
 * 1-based row and column.
 */
using System;

[Serializable]
public class ChessBoard
{
    public int height;

    public int width;

    public chess[] chessArray;

    public ChessBoard(int h, int w)
    {
        height = h;
        width = w;
        chessArray = new chess[height * width];
        for (int i = 0; i < height * width; i++)
        {
            chessArray[i] = new chess();
        }
    }

    public virtual chess getChess(int h, int w)
    {
        // With width 8, cell (2, 3) maps to index 1*8 + 3 - 1 = 10.
        return chessArray[(h - 1) * width + w - 1];
    }
}
