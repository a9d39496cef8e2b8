using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class FullScreenADSBean
    {
        public string TestCountry;
        public string TestTime;
        public List<FullScreenItem> Test;
        public List<FullScreenItem> PayCountry;
        public List<FullScreenItem> Other;
    }

    [System.Serializable]
    public class FullScreenItem
    {
        public int LevelRange;
        public int Show_PerLevel;
    }
}
