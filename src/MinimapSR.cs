/*
 * Keeps this object at the player car's x and z plus 50 each, at its own height, and rolls
 * minimapUIObj to match the car's heading every frame.
 */
using UnityEngine;

public class MinimapSR : MonoBehaviour
{
	public Transform playerCar;

	public Transform minimapUIObj;

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		this.transform.position = new Vector3(playerCar.position.x + 50, this.transform.position.y, playerCar.position.z + 50);

		minimapUIObj.eulerAngles = new Vector3(0, 0 , playerCar.eulerAngles.y);

	}
}
