using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class NotificationBean
    {
        public List<NotificationItemBean> Content;
        public string BarDays;
        public string BannerDays;
    }

    [System.Serializable]
    public class NotificationItemBean
    {
        public PopupitemBean Sentence;
        public string Days;
    }
}
