using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class SpecialOfferBean
    {
        public List<PriceBean> Paid;

        // n: the tier of the player's purchases (1..7, chelue.TadayTeid)
        public List<PriceItemBean> getValue(int n)
        {
            return Paid[n - 1].Items;
        }
    }

    [System.Serializable]
    public class PriceBean
    {
        public List<PriceItemBean> Items;
    }

    [System.Serializable]
    public class PriceItemBean
    {
        public int Prob;
    }
}
