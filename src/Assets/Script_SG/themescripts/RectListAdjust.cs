using UnityEngine;

public class RectListAdjust : MonoBehaviour {

    RectTransform rt;
	// Use this for initialization
	void Start () {
        
        rt= gameObject.GetComponent<RectTransform>();

      
    }
	
	// Update is called once per frame
	void Update () {


        if (PlayerPrefs.GetInt("hsales") > 0)
        {
            rt.offsetMin = new Vector2(rt.offsetMin.x, 0);
        }
        
    }
}
