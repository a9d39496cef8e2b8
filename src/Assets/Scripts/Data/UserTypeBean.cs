using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class UserTypeBean
    {
        public Usertype Pay_User;
        public Usertype NoPay_User;
    }

    [System.Serializable]
    public class Usertype
    {
        public int UFO_Coins;
        public int Init_Coins;
        public int Hint_Price;
        public List<int> LetterHints_Coins4_7;
        public List<int> Definition0_7;
        public List<string> Package_reward;
        public List<RewardItem> Spin_Reward;
    }

    [System.Serializable]
    public class RewardItem
    {
        public string Coins;
        public int Prob;
    }
}
