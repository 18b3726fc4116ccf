/*
 * Draws the curve gizmo of a Bezier6 built from the positions of the first six transforms in tr.
 */
using UnityEngine;
using System.Collections.Generic;

public class TempBezier : MonoBehaviour 
{
    public List<Transform> 	tr;
	
    Bezier6 m_bazer = new Bezier6();	
	
	
	void Awake () 
    {
		
	}
	
	
	void Start () 
    {
		
	}
	
	void OnDrawGizmos()
	{
        m_bazer.Set(tr[0].position, tr[1].position, tr[2].position, tr[3].position, tr[4].position, tr[5].position);
		
        m_bazer.OnDrawGizmos();
	}
	
}
