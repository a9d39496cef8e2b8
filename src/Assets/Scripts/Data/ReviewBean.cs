using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class ReviewBean
    {
        public List<string> Content;
        public List<ReviewItemBean> TypeArr;
    }

    [System.Serializable]
    public class ReviewItemBean
    {
        public string Country;
        public string Level;
        public string Type;
    }
}
