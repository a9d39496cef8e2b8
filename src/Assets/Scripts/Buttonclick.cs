/*
 * Shows the pressed visual and hides the normal one while the mouse is held on the object, but
 * only if none of these gates stops it: the shared panel showing while z is set, the shared flag
 * on while e is false, or a found Button that is not interactable. Releasing always restores the
 * normal visual.
 */
using UnityEngine;
using UnityEngine.UI;

public class Buttonclick : MonoBehaviour {
    public GameObject ying;
    public GameObject normal;
    public bool e;
    public bool z = true;
    private Button btn;
    void Start()
    {
        try
        {

            btn = transform.GetComponent<Button>();
        }
        catch 
        {
            testEvent.Gaevent("GET btn 失败");
        }
        
    }
    void OnMouseDown()
    {
        if (ShareClass.zhepanl.activeSelf && z)
        {
            return;
        }
        if (ShareClass.Epanlf)
        {
            if (!e)
            {
                return;
            }

        }
      
        // btn is null when Start found no Button, and then only the two panel checks gate the
        // press.
        if (btn!=null)
        {
            if (!btn.interactable)
            {
                return ;
            }
        }
        ying.SetActive(true);
        normal.SetActive(false);
    }
    void OnMouseUp()
    {

        ying.SetActive(false);
        normal.SetActive(true);
    }
}
