using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class SpecialOfferTimeTestBean
    {
        public string Country;
        public int GA_Number;
        public int TestType;
        public List<int> Type;
    }
}
