using System.Linq;
using Facebook.Unity;
using SaveServer;
using UnityEngine;

// The player's Facebook account: logs in through Facebook and keeps the progress on the game's save server
// (the int[] DateSavePanl shows: the level of each of the seven languages, coins, purchases).
public class Myfb
{
    public static Myfb single = new Myfb();

    public bool Fbislogin
    {
        get { return FB.IsLoggedIn; }
    }

    // at launch, as the SDK requires before any other call: it then knows the login kept on the phone
    public void Init()
    {
        FB.Init(() => Debug.Log("Facebook: initialized, logged in " + FB.IsLoggedIn));
    }

    public void Login()
    {
        StasticsReporter.reportFacebookClickTimes();
        FB.LogInWithReadPermissions(new string[] { "public_profile" }, result =>
        {
            if (result.Error != null)
            {
                FbSavepanl.open(2);
                return;
            }
            StasticsReporter.reportFacebookaccounts();
            SynchronizeData("login");
        });
    }

    public void Logout()
    {
        FB.LogOut();
    }

    // "login": progress saved on the server that differs from this phone's is offered in DateSavePanl,
    // else this phone's is kept; "update", "force": this phone's progress is kept on the server.
    public void SynchronizeData(string type)
    {
        if (!Fbislogin)
        {
            return;
        }
        string id = AccessToken.CurrentAccessToken.UserId;
        int[] data = new int[9];
        for (int i = 0; i < 7; i++)
        {
            data[i] = PlayerPrefs.GetInt(ShareClass.FinishnumArr[i]) + 1;
        }
        data[7] = PlayerPrefs.GetInt("Totalcoin");
        data[8] = PlayerPrefs.GetInt("hsales");
        if (type == "login")
        {
            int[] saved = SaveClient.Load(id);
            if (saved != null && !saved.SequenceEqual(data))
            {
                DateSavePanl.Open(saved);
                return;
            }
            FbSavepanl.open(1);
        }
        SaveClient.Save(id, data);
    }
}
