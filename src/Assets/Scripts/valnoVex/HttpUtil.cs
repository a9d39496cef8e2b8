using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace valnoVex
{
    public static class MonoBehaviourUtil
    {
        public static IEnumerator DoHttpRequest(this MonoBehaviour mono, WWW www, System.Action<bool> action)
        {
            float timer = 0.0f;
            float timeOut = 4.0F;
            bool failed = false;
            using (www)
            {
                while (!www.isDone)
                {
                    if (timer > timeOut) { failed = true; break; }
                    timer += Time.deltaTime;
                    yield return null;
                }
                if (failed || !www.isDone || !string.IsNullOrEmpty(www.error))
                {
                    failed = true;
                }

                Debug.Log("request end");

                action(!failed);
            }
        }


    }
}
