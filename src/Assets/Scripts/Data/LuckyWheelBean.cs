using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class LuckyWheelBean
    {
        public string Country;
        public int Enable;
        public int RepeatRange;
        public int Cost;
        public List<LuckyWheelItemBean> Probability;
        public List<LuckyWheelStrategyBean> Strategy;
    }

    [System.Serializable]
    public class LuckyWheelItemBean
    {
        public int Definition;
        public int Coins_30;
        public int Coins_100;
        public int Hint_1;
        public int Letter_Hints_1;

        public int GetNum()
        {
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < Definition)
            {
                return 0;
            }

            rand -= Definition;
            if (rand < Coins_30)
            {
                return 1;
            }

            rand -= Coins_30;
            if (rand < Coins_100)
            {
                return 2;
            }

            rand -= Coins_100;
            if (rand < Hint_1)
            {
                return 3;
            }
            else if (rand < Letter_Hints_1)
            {
                return 4;
            }
            else
            {
                return 1;
            }
        }
    }

    [System.Serializable]
    public class LuckyWheelStrategyBean
    {
        public int RollTimes;
        public List<int> Prob;

        public int seletItem()
        {
            int t = UnityEngine.Random.Range(0, 100) % 10;

            for (int i = 0; i < Prob.Count; i++)
            {
                if (Prob[i] > t)
                {
                    return i;
                }
            }

            return 0;
        }
    }
}
