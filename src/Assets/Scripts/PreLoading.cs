using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

//lives on a persistent object: changes scenes and keeps the popups' prefabs at hand
public class PreLoading : MonoBehaviour
{
    public static PreLoading instance;

    //popups the scene will open, let go when the scene changes
    private Dictionary<string, Transform> scenePrefabs = new Dictionary<string, Transform>();
    //prefabs kept across scenes until removed
    private Dictionary<string, Transform> globalPrefabs = new Dictionary<string, Transform>();

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    //the game starts: the player's data and daily calendar, the strategy config, the levels and ads, then the start screen of the theme
    void Start()
    {
        GameData.Start();
        DailySave.init();
        new NewCelue().config = JsonUtility.FromJson<Server.Data.ConfigClass>(Resources.Load<TextAsset>("config").text);
        NewCelue.single.init();
        Myfb.single.Init();
        SceneManager.LoadScene(ShareClass.Theme == 0 ? "Start" : "Start2");
    }

    public void loadScene(string name)
    {
        SceneAsync();
        SceneManager.LoadScene(name);
    }

    //the caller activates a scene it loaded itself
    public void SceneAsync()
    {
        scenePrefabs.Clear();
    }

    public void ScenePreAdd(string name)
    {
        if (!scenePrefabs.ContainsKey(name))
        {
            scenePrefabs[name] = load(name);
        }
    }

    public void GlobalandTimeAdd(string name)
    {
        if (!globalPrefabs.ContainsKey(name))
        {
            globalPrefabs[name] = load(name);
        }
    }

    public void GlobalandTimeRemove(string name)
    {
        globalPrefabs.Remove(name);
    }

    //the prefab of a popup by name
    public Transform gettranForname(string name)
    {
        Transform tran;
        if (scenePrefabs.TryGetValue(name, out tran) || globalPrefabs.TryGetValue(name, out tran))
        {
            return tran;
        }
        return load(name);
    }

    //the daily challenge notice was closed without playing: the daily button keeps its "new" mark
    public void DailychallengeYd()
    {
        PlayerPrefs.DeleteKey(ShareClass.DAILYBTNCLICK);
        ShareClass.DailyGame = true;
    }

    Transform load(string name)
    {
        return Resources.Load<Transform>("Prefabs/" + name);
    }
}
