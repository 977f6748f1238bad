using UnityEngine;

public class controlHub : MonoBehaviour {

	// Set while the right or left steering button is held (ControllerLogic).
	public bool ref_R_logic;
	public bool ref_L_logic;
}
