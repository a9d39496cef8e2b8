/*
 * Wraps Unity IAP around a fixed catalogue of consumable products kept in three parallel arrays:
 * store ids, coin amounts and USD prices, all indexed the same way. Start stores the instance in
 * THIS and builds the catalogue once, and OnInitialized fills the static controller and extension
 * provider that IsInitialized checks. BuyProductID turns an index into an id and starts the
 * purchase. The store then calls ProcessPurchase, which credits coins, records totals and hsales,
 * and sends the receipt for a server check. Only a "yes" reply leads to Setbuyevent, which reports
 * the sale to analytics and Kochava using the index saved in id.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using SimpleJSON;
using System.Text;
using UnityEngine.UI;
public class UnityInAppsIntegration : MonoBehaviour, IStoreListener
{
    public static UnityInAppsIntegration THIS;
    /// <summary>
    /// Length of all three parallel arrays, so a new product needs an entry at the same index in
    /// iapids, Appcoinarr and price.
    /// </summary>
    public const int Idnum = 19;
    private int id;
    private string[] iapids = new string[Idnum] {//4.9  IAPBUY
        "com.crossword.bible.cookies.find.english.tie1",
        "com.crossword.bible.cookies.find.english.tie3",
        "com.crossword.bible.cookies.find.english.tie5",
        "com.crossword.bible.cookies.find.english.tie10",
        "com.crossword.bible.cookies.find.english.tie20",
        "com.crossword.bible.cookies.find.english.tie50",
        "com.crossword.bible.cookies.find.english.tie80s",
        "com.crossword.bible.cookies.find.english.tie100",
        "com.crossword.bible.cookies.find.english.tie1s",
        "com.crossword.bible.cookies.find.english.tie2s",
        "com.crossword.bible.cookies.find.english.tie3s",
        "com.crossword.bible.cookies.find.english.tie5s",
        "com.crossword.bible.cookies.find.english.tie10s",
        "com.crossword.bible.cookies.find.english.tie20s",
        "com.crossword.bible.cookies.find.english.tie50s",
         "com.crossword.bible.cookies.find.english.tie2s2",
        "com.crossword.bible.cookies.find.english.tie2s3",
        "com.crossword.bible.cookies.find.english.tie1sale",
        "com.crossword.bible.cookies.find.english.tie2s4"
    };

    /// <summary>
    /// Coins credited for each product, indexed like iapids; the amount also goes into the Kochava
    /// event name.
    /// </summary>
    private int[] Appcoinarr =new int[Idnum] {//4.9  IAPBUY
        250,
        750,
        1375,
        3000,
        6500,
        18750,
        40000,
        75000,
        500,
        1000,
        1500,
        2750,
        5750,
        12500,
        35000,
        1100,//1.99
        1250,
        750,//0.99
        10000
    };

    /// <summary>
    /// USD price of each product, sent with the Kochava purchase event for the same index.
    /// </summary>
    private float[] price = new float[Idnum]{//4.9  IAPBUY-price
        0.99f,2.99f,4.99f,9.99f,19.99f,49.99f,79.99f,99.99f,
        0.99f,1.99f,2.99f,4.99f,9.99f,19.99f,49.99f,
        1.99f,1.99f,0.99f,1.99f
    };

    // =================declear and initialising==============
    private static string[] kProductIDConsumableArray =
        new string[Idnum];
    /// <summary>
    /// Built on the first Apple restore and reused by later restore calls.
    /// </summary>
    private static System.Action<bool> afz;

    //store
    private static IStoreController m_StoreController;
    /// <summary>
    /// Both fields are static, so they outlive this component, and a later instance's Start skips
    /// setup when the controller already exists.
    /// </summary>
    private static IExtensionProvider m_StoreExtensionProvider;

    // =================//declear and initialising============
    void Start()
    {
        // THIS has to be set before InitializePurchasing, which reads iapids through it.
        THIS = this;
        if (m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    #region initialisation and validation

        // Initial
     public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            for (int i = 0; i < Idnum; i++)
        {
            // Each product is registered as consumable under the same id for both the App Store
            // and Google Play.
            kProductIDConsumableArray[i] = THIS.iapids[i];//4.9
            builder.AddProduct(
        kProductIDConsumableArray[i], ProductType.Consumable, new IDs
            {
                           { kProductIDConsumableArray[i], AppleAppStore.Name },
                           { kProductIDConsumableArray[i], GooglePlay.Name },
           });
        }
            // Runs asynchronously; the result arrives later through OnInitialized or
            // OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
            // Both fields are set together, and only in OnInitialized.
            return m_StoreController != null && m_StoreExtensionProvider != null;
    }

        // buy
     public void BuyProductID(int n)
    {
            AD.ad.pauseType = 1;  
            // n must be between 0 and Idnum-1; this lookup happens before the try, so an
            // out-of-range index escapes the handler below.
            string productId=iapids[n];
            try
            {
                if (IsInitialized())
                {
                    Product product = m_StoreController.products.WithID(productId);
                    if (product != null && product.availableToPurchase)
                    {
                        Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        testEvent.Gaevent(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                        // The outcome comes back later through ProcessPurchase or
                        // OnPurchaseFailed.
                        m_StoreController.InitiatePurchase(product);
                    }
                    else
                    {
                        Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                        testEvent.Gaevent("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    }
                }
                else
                {
                    ShareClass.zhepanlset(false);
                    PurchaseFailedTanChuang.Open();
                    // Starts setup again so a later attempt can succeed; this attempt is still
                    // reported as failed.
                    if (m_StoreController == null)
                    {
                        InitializePurchasing();
                    }
                    testEvent.Gaevent("BuyProductID FAIL. Not initialized.");
                    Debug.Log("BuyProductID FAIL. Not initialized.");
                }
            }
            catch (Exception e)
            {
                ShareClass.zhepanlset(false);
                PurchaseFailedTanChuang.Open();
                Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
                testEvent.Gaevent("BuyProductID: FAIL. Exception during purchase. " + e);
            }
    }

    #endregion
    //restore purchasing
    public void RestorePurchases()
    {
        
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
        // Restoring is only attempted on iOS and macOS players; everywhere else it just logs.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            
            IAppleExtensions tmp = apple;
            if (afz == null)
            {
                afz = (result) =>
                {
                    Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                };
            }
            tmp.RestoreTransactions(afz);
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        } 
    }

    // --------------------------iap api interface--------
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    // Executed when the purchase is successful
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        //判断是哪一个Id，并根据Id返回对象的金币数
        int jujadian = iapids.Length;
        // Matches the purchased id against iapids one by one; an id that is not in the list
        // credits nothing, yet the transaction is still completed.
        for (int i = 0; i < jujadian; i++)
        {
            if (iapids[i].Equals(args.purchasedProduct.definition.id))
            {
                scjinbi.bucAddcoin(Appcoinarr[i]);   //加金币
                #region 购买统计
                ////统计金币购买总金额
                int isumcoin = PlayerPrefs.GetInt("coins_puchase");                   
                PlayerPrefs.SetInt("coins_puchase", isumcoin + Appcoinarr[i]);    //计算总值 coins_puchase
                // Stored as index+1 so that 0 can mean nothing bought; LevelSpecial.Open reads
                // this to stop its offer.
                PlayerPrefs.SetInt("hsales", i + 1);       //去获取购买类型，点击统计
                // Saved for Setbuyevent, which runs only after the server replies; a second
                // purchase before then overwrites it.
                id = i;
                #endregion
                #region 服务器订单验证
                    try
                    { 
                         AD.ad.SetBannerViewState (false);
                         PurchaseVerify(args.purchasedProduct);
                    }
                    catch
                    {
                             testEvent.Gaevent("内购验证错误");
                        }
                        #endregion
                }
        }

        // Complete is returned whether or not the server check later passes, so the store finishes
        // the transaction right away.
        return PurchaseProcessingResult.Complete;
    }


    #region 处理谷歌购买的回调
    private void PurchaseVerify(Product pt)
    {
        string receit = pt.receipt;
        // The receipt's Payload field is itself a JSON string holding json and signature; any
        // parse exception here is caught in ProcessPurchase.
        JSONNode googlePayResponseJson = JSON.Parse(receit);
        JSONNode googlePayResponsePayload = JSON.Parse((string)googlePayResponseJson["Payload"]);
        string json = googlePayResponsePayload["json"].Value;
        string signature = googlePayResponsePayload["signature"].Value;
       
        //使用get请求服务器验证============
        byte[] jsonbty = Encoding.UTF8.GetBytes(json);
        byte[] signaturebty = Encoding.UTF8.GetBytes(signature);
        // Each part is UTF-8 encoded, then Base64 encoded, and the two results fill the two query
        // parameters.
        string jsonEnc = Convert.ToBase64String(jsonbty);
        string signatureEnc = Convert.ToBase64String(signaturebty);
        string queryString = string.Format("http://203.0.113.10/WordServer/space.php?inapp_purchase_data={0}&inapp_data_signature={1}",jsonEnc,signatureEnc);
        StartCoroutine(IGetData(queryString));
    }
        //获取网络数据
    System.Collections.IEnumerator IGetData(string queryString)
    {
        WWW www = new WWW(queryString);
        yield return www;
        // A network error records nothing; a body of exactly "yes" counts as verified, and any
        // other reply sets rubbishusers4_8.
        if (www.error == null)
        {
            //请求成功
            
            if (string.Equals(www.text, "yes"))
            {
                Setbuyevent();
            }else {
                
                PlayerPrefs.SetInt ("rubbishusers4_8", 1);
                testEvent.Gaevent("垃圾用户");
            }
        }
    }
    #endregion
        private void Setbuyevent(){
        if (PlayerPrefs.GetInt("hsales") == 0)
        {
            StasticsReporter.reportUsebigbuyType(1);//4.7大礼包购买，type
        }
        NewCelue.IsbigR();
        StasticsReporter.reportPurchaseSpace(id);    //点击统计
        kochavaEvent(id);
    }

    #region kochava上报购买
    void kochavaEvent(int id)
    {
        Kochava.Event eventBasic = new Kochava.Event(Kochava.EventType.Purchase);

        // Add price to a purchase event
        eventBasic.price = price[id];

        // Add currency to a purchase event inside of a currency code
        eventBasic.currency = "USD";  // Add three-letter currency code (ISO 4217) [String]

        // Indexes 0 to 7 count as store packs and later ones as specials; for example id 3 gives
        // the name "Store 3000" with price 9.99.
        string atype = (id <= 7) ? "Store" : "Special";
        eventBasic.name = string.Format("{0} {1}",atype,Appcoinarr[id]);

        // Send event with eventToken
        Kochava.Tracker.SendEvent(eventBasic);

    }
    #endregion
    // Failed to perform purchase
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // Only logs; coins are never credited on this path.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}",
            product.definition.storeSpecificId, failureReason));
    }

}
