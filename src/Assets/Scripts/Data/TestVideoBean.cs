using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class TestVideoBean
    {
        public string Country;
        public int GA_number;
        public int TestType;
        public List<TestVideoItemBean> Type;
    }

    [System.Serializable]
    public class TestVideoItemBean
    {
        public int TimeInterval;
        public int Coins;
        public int Times;
    }
}
