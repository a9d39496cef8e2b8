using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class SpecialWordBean
    {
        public List<SpecialWorditemBean> Set;
        public List<SpecialWorditemBean> Test;
        public string TestCountry;
        public string TestTime;
    }

    [System.Serializable]
    public class SpecialWorditemBean
    {
        public int Level;
        public int Coins;
    }
}
