/*
 * Draws editor gizmos linking this object's child transforms in hierarchy order with white lines,
 * marking each child after the first with a wire sphere.
 */
using UnityEngine;
using System.Collections.Generic;
 public class Resetpoints : MonoBehaviour {


	private List<Transform> path;
	private Color rayColor=Color.white;
	 void OnDrawGizmos() {
		
		Gizmos.color = rayColor;
		
		Transform[] pathTransfors = GetComponentsInChildren<Transform>();
		path = new List<Transform>();
		
		foreach (Transform path_Transform in pathTransfors)
		{
			// GetComponentsInChildren includes this object's own transform, so it is skipped.
			if (path_Transform != transform)
			{
				path.Add(path_Transform);
			}
		}
		
		for (int i = 0; i < path.Count; i++)
		{
			Vector3 position = path[i].position;
			if (i > 0)
			{
				Vector3 previous = path[i - 1].position;
				Gizmos.DrawLine(previous, position);
				Gizmos.DrawWireSphere(position,0.3f);
			}
		}
		
	}

 }
