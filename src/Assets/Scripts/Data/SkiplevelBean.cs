using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class SkiplevelBean
    {
        public int SkipLevelsEnable;
        public int SkipLevelsCoins;
        public List<int> SkipLevelsTimes_Letter_Words_X;
    }
}
