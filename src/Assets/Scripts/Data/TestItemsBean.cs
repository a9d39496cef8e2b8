using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class TestItemsBean
    {
        public string Country;
        public int GA_Number;
        public int TestType;
        public List<TestItemsItemBean> Type;
    }

    [System.Serializable]
    public class TestItemsItemBean
    {
        public int LH;
        public int LF;
    }
}
