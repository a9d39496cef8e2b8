/*
 * Places num points evenly on a circle of radius l and returns them in random order.
 */
using UnityEngine;
using System.Collections.Generic;

public class keyPosition
{
    public List<Vector2> position = new List<Vector2>();
    int vnum;
	
	public void InitPosition (int num,float l)
	{    
	    // Same count as last time: the stored points are only reshuffled, and a new l is ignored.
	    if(vnum == num)
	    {
		    suiji();
		    return;
	    }
        vnum = num;
	    if(position.Count!=0)
	    {
		    position.Clear();
	    }
	
        float fromr =  0;
	    float offr = Mathf.PI*2/num;
	    // x uses sine and y uses cosine, so angle 0 is straight up. Even counts start at the left
	    // instead. Example: num 4, l 100 gives (-100,0), (0,100), (100,0), (0,-100).
	    if(num%2 == 0)
	      fromr =-  Mathf.PI/2;
	    Vector2 pos = Vector3.zero;
        for (int i = 0; i < num; i++)
        {
		
		    float r = fromr+ offr*i;
		    float x = Mathf.Sin(r)*l;
		    float y = Mathf.Cos(r)*l;	
		    pos.x = x;
		    pos.y = y;
		    position.Add(pos);
	    }
	    suiji();
	}
	
	/// <summary>
	/// Moves a random item from the not-yet-picked front part to the end on each pass. The picked
	/// items gather at the back, which gives a uniform shuffle.
	/// </summary>
	public void suiji()
	{
		Vector2 temp;
        for (int i = vnum; i > 0; i--)
        {
		    int rannum = Random.Range(0,i);
		    temp = position[rannum];
		    position.RemoveAt(rannum);
		    position.Add(temp);
	    }
	}
}
