using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(LineRenderer))]
public class GUIBezierPath : MonoBehaviour
{  
    public bool iskeyxian;
    public List<Vector3> anchorPointsList = new List<Vector3>();
    private Vector3[][] controlPointsVectors;
    private int SEGMENT_COUNT = 50;
    private Vector3[] anchorBiPoints;

    //Control the final results...
    public float scale = .3f;
    public Camera cam;
    public RectTransform targetRect;

    private LineRenderer lineRenderer;
    private int layerOrder = 0;

    void Start()
    {
        if (!lineRenderer)
        {
            lineRenderer = GetComponent<LineRenderer>();
        }
        lineRenderer.sortingLayerID = layerOrder;

        if (iskeyxian)
        {
            Kthemes.guixian = this;
        }
    }

    void Update()
    {
        if (!iskeyxian)
        {
            return;
        }
        if (Input.GetMouseButton(0))
        {
            if (Input.touchCount > 1)
            {
                return;
            }
            Vector2 pos;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(targetRect, Input.mousePosition, cam, out pos);
            updateLastAnchorPoint(new Vector3(pos.x, pos.y, 0));
        }
    }

    public void removeAnchorPoint()
    {
        if (anchorPointsList.Count <= 2)
        {
            anchorPointsList.Clear();
            GenerateCurve(); //Manually trigger the curve generate.
        }
        else
        {
            anchorPointsList.RemoveAt(anchorPointsList.Count - 2);
            GenerateCurve();
        }
    }

    public void addAnchorPoint(Vector3 newAnchorPoint)
    {
        if (anchorPointsList.Count == 0)
        {
            anchorPointsList.Add(newAnchorPoint);
        }
        else
        {
            anchorPointsList.Insert(anchorPointsList.Count - 1, newAnchorPoint);
        }
        GenerateCurve(); //Manually trigger the curve generate.
    }

    public void updateLastAnchorPoint(Vector3 newLastAnchorPoint)
    {
        if (anchorPointsList.Count > 1)
        {
            anchorPointsList[anchorPointsList.Count - 1] = newLastAnchorPoint;
            GenerateCurve(); //Manually trigger the curve generate.
        }
        else if (anchorPointsList.Count == 1)
        {
            anchorPointsList.Add(newLastAnchorPoint);
            GenerateCurve(); //Manually trigger the curve generate.
        }
    }

    public void cleanAllAnchorPoints()
    {
        anchorPointsList.Clear();
        GenerateCurve(); //Manually trigger the curve generate.
    }

    void GenerateCurve()
    {
        if (anchorPointsList.Count <= 1)
        {
            lineRenderer.positionCount = 0;
            return;
        }
        CalculateControlPointsForAllAnchorPoints(anchorPointsList);

        for (int i = 0; i < anchorPointsList.Count - 1; i++)
        {
            for (int j = 1; j <= SEGMENT_COUNT; j++)
            {
                float t = ((float)j) / SEGMENT_COUNT;
                int cp = i;    // Current control points to draw.
                               //The first parameter (t) is the time. 
                               //The second parameter is the point we aready reached( last segment end point)
                               //The 3rd and 4th parameters are the current 2 points (Control points)
                               //The 5th parameter is the end point from anchorPointsList.
                Vector3 pixel = CalculateCubicBezierPoint(t, anchorPointsList[cp], controlPointsVectors[cp][0], controlPointsVectors[cp][1], anchorPointsList[cp + 1]);
                lineRenderer.positionCount = (i * SEGMENT_COUNT) + j;
                pixel.z = 0; //We dont want the Z to be moving, so we need manually make it to 0.
                lineRenderer.SetPosition((i * SEGMENT_COUNT) + (j - 1), pixel);
            }
        }
    }

    Vector3 CalculateCubicBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        float u = 1 - t;
        float tt = t * t;
        float uu = u * u;
        float uuu = uu * u; //(1-t)*(1-t)*(1-t)
        float ttt = tt * t;  //t*t*t

        Vector3 p = uuu * p0; //result of (1-t)*(1-t)*(1-t)*p...
        p += 3 * uu * t * p1;
        p += 3 * u * tt * p2;
        p += ttt * p3;

        return p;
    }


    public void CalculateControlPointsForAllAnchorPoints(List<Vector3> allAnchorPoints)
    {
        anchorBiPoints = new Vector3[allAnchorPoints.Count];
        controlPointsVectors = new Vector3[allAnchorPoints.Count - 1][];
        int index = 0;
        foreach (Vector3 v3 in allAnchorPoints)
        {
            anchorBiPoints[index] = CalculateBiPointForVector(v3, allAnchorPoints[(index + 1) % allAnchorPoints.Count], allAnchorPoints[(index + allAnchorPoints.Count - 1) % allAnchorPoints.Count], index);
            index++;
        }
        for (int i = 0; i < controlPointsVectors.Length; i++)
        {
            controlPointsVectors[i] = CalculateControlerPointsForPosition(i, allAnchorPoints, i == 0, i == controlPointsVectors.Length - 1);
        }
    }

    public Vector3 CalculateBiPointForVector(Vector3 positionA, Vector3 positionB, Vector3 positionC, int index)
    {
        //A->B  segment.
        Vector3 midinPoint1 = Vector3.Lerp(positionA, positionB, .5f); //1 of 2 vector we need..
                                                                       //A -> C Crossing
        Vector3 midinPoint2 = Vector3.Lerp(positionA, positionC, .5f); //1 of other 2 vector we need...
        float d1 = Vector3.Distance(positionA, positionB);
        float d2 = Vector3.Distance(positionA, positionC);
        float tForFinalD1D2 = d1 / (d1 + d2); //=== t
        Vector3 biPoint = Vector3.Lerp(midinPoint1, midinPoint2, tForFinalD1D2);
        return biPoint;
    }

    public Vector3[] CalculateControlerPointsForPosition(int index, List<Vector3> allAnchorPoints, bool first, bool last)
    {

        Vector3[] generatedPointsForSegment = new Vector3[2];

        Vector3 visiulPoint = Vector3.Lerp(allAnchorPoints[index], allAnchorPoints[index + 1], .5f);
        generatedPointsForSegment[0] = allAnchorPoints[index] - anchorBiPoints[index] + visiulPoint;
        generatedPointsForSegment[1] = allAnchorPoints[index + 1] - anchorBiPoints[index + 1] + visiulPoint;
        //-- just Lerp the result by scale
        generatedPointsForSegment[0] = Vector3.Lerp(generatedPointsForSegment[0], allAnchorPoints[index], scale);
        generatedPointsForSegment[1] = Vector3.Lerp(generatedPointsForSegment[1], allAnchorPoints[index + 1], scale);
        if (first) //.. means close to the 1st point in whole lines...
            generatedPointsForSegment[0] = allAnchorPoints[index];
        if (last)
            generatedPointsForSegment[1] = allAnchorPoints[index + 1];
        return generatedPointsForSegment;
    }
}
