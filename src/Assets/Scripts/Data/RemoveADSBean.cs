namespace Server.Data
{
    [System.Serializable]
    public class RemoveADSBean
    {
        public int PopupTimes;
        public string TestCountry;
        public string TestDate;
        public RemoveAdsitemBean Nomal;
        public RemoveAdsitemBean Test;
    }

    [System.Serializable]
    public class RemoveAdsitemBean
    {
        public string Level;
        public int DayLevel;
        public string Day;
    }
}
