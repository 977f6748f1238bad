/*
 * Turns a held UI press into per-frame calls. Pointer down and up events only toggle pressed. Each
 * frame, Update either sends ref_FunctionName1 to both targets and sets a controlHub flag, or
 * sends ref_FunctionName2 and clears that flag. LogicTypeRight picks whether ref_R_logic or
 * ref_L_logic is written.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Advertisements;

public class ControllerLogic : MonoBehaviour, IPointerUpHandler, IPointerDownHandler {

public string ref_FunctionName1;
public string ref_FunctionName2;
public GameObject ref_Class;
public GameObject ref_Class2;
bool pressed;
public bool LogicTypeRight=false;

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

ref_Class.SendMessage(""+ref_FunctionName1);
ref_Class2.SendMessage(""+ref_FunctionName1);

// Only ref_Class needs a controlHub component here; ref_Class2 just receives the messages.
if(LogicTypeRight){
ref_Class.GetComponent<controlHub>().ref_R_logic = true;}
if(!LogicTypeRight){
ref_Class.GetComponent<controlHub>().ref_L_logic = true;}

}

else{
ref_Class.SendMessage(""+ref_FunctionName2);

ref_Class2.SendMessage(""+ref_FunctionName2);
if(LogicTypeRight){
ref_Class.GetComponent<controlHub>().ref_R_logic = false;
}
if(!LogicTypeRight){
ref_Class.GetComponent<controlHub>().ref_L_logic = false;}

}	
	}





}
