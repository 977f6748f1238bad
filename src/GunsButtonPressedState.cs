/*
 * While a pointer is held on this element, sends ref_FunctionName1 to both targets every frame.
 * Otherwise it sends ref_FunctionName2 every frame, so the release message keeps repeating rather
 * than firing once.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class GunsButtonPressedState : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

public string ref_FunctionName1;
public string ref_FunctionName2;
public GameObject ref_Class;
public GameObject ref_Class2;
bool pressed;

// Use this for initialization
void Start () {
	
}

public void OnPointerDown(PointerEventData eventData) {
	pressed  = true;
}

public void OnPointerUp(PointerEventData eventData) {
	pressed = false;
}




// Update is called once per frame
void Update () {

if (pressed) {

// SendMessage logs an error when no script on the target has a method with that name.
ref_Class.SendMessage(""+ref_FunctionName1);
ref_Class2.SendMessage(""+ref_FunctionName1);



}

else{
ref_Class.SendMessage(""+ref_FunctionName2);
ref_Class2.SendMessage(""+ref_FunctionName2);
}	
	}





}
