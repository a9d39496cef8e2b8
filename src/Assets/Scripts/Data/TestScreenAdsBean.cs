using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class TestScreenAdsBean
    {
        public string Country;
        public int GA_number;
        public int TestType;
        public string TestLevelRange;
        public List<TestScreenAdsItemBean> Test;
    }

    [System.Serializable]
    public class TestScreenAdsItemBean
    {
        public string LevelADsFrequency;
        public int TimeInterval;
    }
}
