//the quests, in the order of the quest list (Taskcontrol) and their reports
public enum Quest
{
    Weeklevel,
    Level,
    Tree,
    Coin,
    Frog,
    Letter_Frequency,
    Daily_Challenge
}
