using System.Collections.Generic;
using UnityEngine;

//the key wheel's positions (keyPosition) and the other helpers the scenes share
public class Generalfunction : keyPosition
{
    public static Generalfunction instance = new Generalfunction();

    //the area of the value panel the grid fits in, and the largest cell
    const float areaWidth = 1000f;
    const float areaHeight = 760f;
    const float maxSize = 172f;

    //a text file of Resources, decrypted
    public string readtxt(string path)
    {
        TextAsset bytes = Resources.Load(path) as TextAsset;
        return TextJiami.Decrypt(bytes.text);
    }

    //the level's words: shortest first, then alphabetical
    public void cipaixu(ref string[] words)
    {
        System.Array.Sort(words, (a, b) => a.Length != b.Length ? a.Length - b.Length : string.CompareOrdinal(a, b));
    }

    //all the levels of this language are finished: play goes to the chapter list
    public bool isfinishPlay()
    {
        return PlayerPrefs.GetInt(ShareClass.FINISHNUM) >= ShareClass.Guannum;
    }

    //one word a row, centred; returns the cell size
    public float initValue(ValueParent[][] valuearr)
    {
        int maxLength = 0;
        foreach (ValueParent[] word in valuearr)
        {
            maxLength = Mathf.Max(maxLength, word.Length);
        }
        float size = cellSize(valuearr.Length, maxLength);
        for (int i = 0; i < valuearr.Length; i++)
        {
            for (int j = 0; j < valuearr[i].Length; j++)
            {
                place(valuearr[i][j], size, i, j, valuearr.Length, valuearr[i].Length);
            }
        }
        return size;
    }

    //the daily crossword: a word runs across (direction 0) or down (1) from its row and column;
    //crossing words share the cell; returns the cell size
    public float CrossValue(out ValueParent[][] valuearr, out string[] vstr, int guan)
    {
        LevelBean level = ReadPuzzle.GetdailyLevel(guan);
        int count = level.PuzzleItems.Length;
        valuearr = new ValueParent[count][];
        vstr = new string[count];
        float size = cellSize(level.rowLength, level.columnLength);
        Dictionary<int, ValueParent> cells = new Dictionary<int, ValueParent>();
        for (int i = 0; i < count; i++)
        {
            PuzzleItemsBean item = level.PuzzleItems[i];
            vstr[i] = item.puzzle;
            valuearr[i] = new ValueParent[item.puzzle.Length];
            for (int k = 0; k < item.puzzle.Length; k++)
            {
                int row = item.row + (item.direction == 1 ? k : 0);
                int column = item.column + (item.direction == 0 ? k : 0);
                ValueParent v;
                if (!cells.TryGetValue(row * level.columnLength + column, out v))
                {
                    v = valueKeyarry.single.Getvbtn();
                    place(v, size, row, column, level.rowLength, level.columnLength);
                    cells[row * level.columnLength + column] = v;
                }
                valuearr[i][k] = v;
            }
        }
        return size;
    }

    float cellSize(int rows, int columns)
    {
        return Mathf.Min(maxSize, areaWidth / columns, areaHeight / rows);
    }

    void place(ValueParent v, float size, int row, int column, int rows, int columns)
    {
        v.setSize(size);
        v.setPosition(new Vector2((column - (columns - 1) / 2f) * size, ((rows - 1) / 2f - row) * size));
    }
}
