/*
 * Scales two transforms on x and z from size (166 gives 2 and about 2.52), then destroys this
 * object after 0.6 seconds.
 */
using UnityEngine;
using DG.Tweening;
public class hintScal : MonoBehaviour {
    public Transform lizi1;
    public Transform lizi2;
    public float size;
    void Start () {
        float par = size / 83;
        float par2 = size / 66;
        lizi1.localScale= new Vector3(par, 1, par);
        lizi2.localScale = new Vector3(par2, 1, par2);
        Destroy(gameObject,0.6f);
    }
}
