using UnityEngine;

/// <summary>
/// An AI car's route and recovery state, as Respawn resets them.
/// </summary>
public class AICarScript : MonoBehaviour
{
	public Transform[] path;
	public int currentPathObj;
	public int respawnCounter, deadlockcounter, reverCounter;
	public bool reversing;
}
