/*
 * Shows this object only in test mode, set on Awake.
 */
using UnityEngine;

public class testobj : MonoBehaviour {

    void Awake () {
        gameObject.SetActive(ShareClass.TestMode);
	}
}
