/*
 * Handles a trigger on an AI car part tagged "top". When a collider from a different vehicle
 * enters it, the car is moved back onto its path and its stuck counters are reset. The shared
 * PathScripts.isreadytospawn flag is then set and later cleared.
 */
using UnityEngine;

public class Respawn : MonoBehaviour {

	public AICarScript AICarObj;
	// When the spawn flag may clear: 5 seconds after the latest respawn of any AI car.
	static float spawnHeldUntil;

	void Start()
	{
		// The AICarScript is taken from the root of this object's hierarchy.
		AICarObj = transform.root.GetComponent<AICarScript>();
	}

	private void OnTriggerEnter(Collider other)
	{
		if (this.gameObject.tag == "top")
		{
			if (other.tag == "AI" || other.tag == "Car Collider" || other.tag == "wheel" || other.tag == "playercollider")
			{
				// Colliders belonging to the same car, which share its root, are ignored.
				if (transform.root != other.transform.root)
				{
					// Advances the waypoint index and wraps from the last index to 0.
					if (AICarObj.currentPathObj >= AICarObj.path.Length - 1)

					{
						AICarObj.currentPathObj = 0;
					}
					else
					{
						AICarObj.currentPathObj++;
					}

					// Teleports the car to the waypoint just before the new target, keeping its x
					// tilt, taking the waypoint's yaw and zeroing z. For example, with six
					// waypoints, a currentPathObj of 5 wraps to 0 and places the car at path[5],
					// and a currentPathObj of 2 becomes 3 and places it at path[2].
					if (AICarObj.currentPathObj == 0)
					{
						AICarObj.transform.position = AICarObj.path[AICarObj.path.Length - 1].position;
						AICarObj.transform.localEulerAngles = new Vector3(AICarObj.transform.localEulerAngles.x, AICarObj.path[AICarObj.path.Length - 1].localEulerAngles.y, 0);

					}
					else
					{
						AICarObj.transform.position = AICarObj.path[AICarObj.currentPathObj - 1].position;

						AICarObj.transform.localEulerAngles = new Vector3(AICarObj.transform.localEulerAngles.x, AICarObj.path[AICarObj.currentPathObj - 1].localEulerAngles.y, 0);
					}

					AICarObj.respawnCounter = 0;
					AICarObj.deadlockcounter = 0;
					PathScripts.isreadytospawn = true;
					AICarObj.reverCounter = 0;
					AICarObj.reversing = false;

					// The shared spawn flag stays set for 5 seconds after the latest respawn, then
					// spawnCar clears it.
					spawnHeldUntil = Time.time + 5;
					Invoke("spawnCar", 5);
				}
			}
		}
	}
	/// <summary>
	/// Each respawn schedules its own call. A call from an earlier respawn that arrives during a
	/// later respawn's hold leaves the flag set.
	/// </summary>
	public void spawnCar()
	{
		if (Time.time >= spawnHeldUntil)
		{
			PathScripts.isreadytospawn = false;
		}
	}
}
