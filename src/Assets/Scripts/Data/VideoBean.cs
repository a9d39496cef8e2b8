using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class VideoBean
    {
        public string PayCountry;
        public int OpenStoreTimes;
        public int LevelReach;
        public int Paycoin;
        public int NoPaycoin;
        public List<VideoitemBean> Pay;
        public List<VideoitemBean> NoPay;
    }

    [System.Serializable]
    public class VideoitemBean
    {
        public int Days;
        public int Time_Interval;
        public int Times;
    }
}
