namespace Server.Data
{
    [System.Serializable]
    public class UFOLevelsBean
    {
        public UFOItemBean EN;
        public UFOItemBean Other;
    }

    [System.Serializable]
    public class UFOItemBean
    {
        public string SingleLevels;
        public int Regular_StartLevel;
        public int Regular_LevelIntervel;
    }
}
