using System.Collections.Generic;

namespace Server.Data
{
    [System.Serializable]
    public class ConfigClass
    {
        public StrategiesBean Strategies;
        public UpdateBean Update;
    }

    [System.Serializable]
    public class StrategiesBean
    {
        public VideoBean Video;
        public ReviewBean Review;
        public int Quest_enable;
        public int UFO_Enable;
        public UFOLevelsBean UFO_Levels;
        public int LetterHints_enable;
        public int Facebook_enable;
        public int AskFriends_enable;
        public PopupitemBean AskFriends_words;
        public RemoveADSBean RemoveADS;
        public FullScreenADSBean FullScreenADS;
        public string Test_FADStartLevel_Country;
        public TestScreenAdsBean Test_FullADS;
        public BonusWordBean BonusWord;
        public TestVideoBean Test_Video;
        public SpecialOfferBean SpecialOffer;
        public SpecialOfferBean Special_Offer_LargePayUser;
        public SpecialWordBean SpecialWord;
        public NotificationBean Notification;
        public UserTypeBean User_type;
        public LuckyWheelBean LuckyWheel;
        public SkiplevelBean SkipLevel;
        public int Test_India_HintDiscount_V4_6;
        public int DailyChallenge_enable;
        public HintPirceBean Test_HintPirce;
        public string zTest_Words_V5_1;
        public TestItemsBean Test_Items;
        public SpecialOfferTimeTestBean SpecialOfferTime_Test;
        public string zTest_5_2VS4_3;
        public string zTest_5_2Music;
    }

    [System.Serializable]
    public class UpdateBean
    {
        public List<TypeitemBean> Type;
        public PopupBean Popup;
    }

    [System.Serializable]
    public class TypeitemBean
    {
        public string RemindVersion;
        public int RemindTimes;
    }
}
