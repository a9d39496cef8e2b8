/*
 * Serializable data classes; their public field names are the keys used when they are serialized.
 * One group describes a word: its parts of speech, each with meaning entries given as string
 * arrays. The other describes daily puzzle levels: grid size, words, order and the puzzle items
 * placed in the grid.
 */
using UnityEngine;
[System.Serializable]
public class meanA
{
    public string[] meanAndex;
}

[System.Serializable]
public class meanP
{
    public string type;
    public meanA[] mean;
}

[System.Serializable]
public class wordmean
{
    public string word;
    public meanP[] meanPart;
}
[System.Serializable]
public class wordarr
{
    public wordmean[] item;
}

[System.Serializable]
public class dailyJson
{
    public LevelItemsBean item;

}
[System.Serializable]

public class LevelItemsBean
{
    public LevelBean[] LevelItems;

}
[System.Serializable]
public class LevelBean
{
    public int columnLength;
    public PuzzleItemsBean[] PuzzleItems;
    public string words;
    public int rowLength;
    public int order;

}
[System.Serializable]
public class PuzzleItemsBean
{
    /// <summary>
    /// Grid cell where this item starts, together with the direction in which it runs.
    /// </summary>
    public int row;
    public int direction;
    public string puzzle;
    public int column;

}
