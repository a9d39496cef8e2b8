/*
 * A concrete buttonevent with no additions, so the abstract pointer-event relay can be attached as
 * a component.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class btnOnclick : buttonevent
{

}
