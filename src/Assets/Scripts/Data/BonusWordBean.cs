using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class BonusWordBean
    {
        public string TestBWCountry;
        public string TestBWTime;
        public int TestBWCoins_Show;
        public List<int> TestBW2_7;
        public int BWCoins_EN_Show;
        public List<int> EnglishBW3_7;
        public int BWCoins_OtherL_Show;
        public int OtherLBW2_3_4;
        public int OtherLBW5_6_7;
    }
}
