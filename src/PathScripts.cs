/*
 * Collects this object's child transforms as an ordered waypoint path and draws it as editor
 * gizmos. The static isreadytospawn flag starts false here, and Respawn sets and clears it.
 */
using UnityEngine;

public class PathScripts : MonoBehaviour
{
	public Transform[] path;
	public static bool isreadytospawn;

	void Start()
	{
		isreadytospawn = false;
	}

	private void OnDrawGizmos()
	{
		// The gizmo colour depends on the object's name. Any other name keeps whatever colour was
		// last set.
		if (this.gameObject.name == "Paths")
		{
			Gizmos.color = Color.red;
		}

		else if (this.gameObject.name == "Paths2")
		{
			Gizmos.color = Color.green;
		}

		else if (this.gameObject.name == "Paths5")
		{
			Gizmos.color = Color.blue;
		}

		// GetComponentsInChildren includes this object's own transform, so the array is one
		// shorter and the root is skipped, leaving the waypoints in hierarchy order.
		Transform[] pathobj = transform.GetComponentsInChildren<Transform>();
		path = new Transform[pathobj.Length - 1];

		int index = 0;

		foreach (Transform pathnode in pathobj)
		{
			if (pathnode != transform)
			{
				path[index] = pathnode;
				index++;
			}
		}

		// Each node after the first gets a line from the previous node and a sphere of radius 0.5.
		for(int i=0; i < path.Length; i++)
		{
			Vector3 currNode = path[i].position;

			if(i > 0)
			{
				Vector3 prevnode = path[i - 1].position;
				Gizmos.DrawLine(prevnode, currNode);
				Gizmos.DrawWireSphere(currNode, 0.5f);
			}
		}
	}

	void Update()
	{

	}

}
