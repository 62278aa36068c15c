/*
 * Logs each string value it receives to the Unity console.
 */
using UnityEngine;

public class InputManager : MonoBehaviour 
{
	
	public void InputValue(string val)
	{
		Debug.Log("[Bluetooth]Unity Callback : " + val);
	}
}
