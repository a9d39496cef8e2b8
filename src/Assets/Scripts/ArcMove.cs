using UnityEngine;

//flies its object along an arc to end (a world position), then removes it
public class ArcMove : MonoBehaviour
{
    public Vector3 end;
    public float time = 0.5f;

    private Vector3 start;
    private float passed;

    void Start()
    {
        start = transform.position;
    }

    void Update()
    {
        passed += Time.deltaTime;
        float t = Mathf.Min(passed / time, 1f);
        Vector3 top = (start + end) / 2 + Vector3.up * Vector3.Distance(start, end) / 2;
        transform.position = (1 - t) * (1 - t) * start + 2 * t * (1 - t) * top + t * t * end;
        if (t >= 1f)
        {
            Destroy(gameObject);
        }
    }
}
