/*
 * Places the carrier and refueler symbols on a spinning radar display, relative to the fighter
 * chosen by global.Fighter. Each frame, the ground-plane offset (x and z) to each target is scaled
 * and hidden if out of range. It is then rotated by the fighter's heading plus 180 degrees, and
 * the symbol is turned by the heading difference.
 */
using UnityEngine;

[System.Serializable]
public class radar : MonoBehaviour{
	public float rotationSpeed = 100.0f;
	
	public Transform carrier;
	public Transform refueler;
	public GameObject[] fighters = new GameObject[4];
	
	public GameObject carrierSymbol;
	public GameObject refuelerSymbol;
	
	public float radarScale = 0.005f;
	// Use this for initialization
	public void Start(){
	
	}
	
	// Update is called once per frame
	public void Update(){
		// Spins this display at rotationSpeed degrees per second, independent of the symbols.
		transform.Rotate(0, 0, -rotationSpeed*Time.deltaTime);
		
		Vector2 tempVec = new Vector2();
		float y = fighters[global.Fighter].transform.eulerAngles.y + 180;
		Quaternion qtY;
		float angle;
		
		if(carrier != null){
			tempVec.x = (carrier.position.x - fighters[global.Fighter].transform.position.x);
			tempVec.y = (carrier.position.z - fighters[global.Fighter].transform.position.z);
			
			// Example: at radarScale 0.005, a target 8000 units away maps to 40, inside the
			// 50-unit radius (2500 is 50 squared). At 10000 units it sits on the edge.
			tempVec *= radarScale;
			
			if(tempVec.sqrMagnitude <= 2500){
				carrierSymbol.active = true;
				carrierSymbol.transform.localPosition = new Vector3(tempVec.x, tempVec.y, 0);
				qtY = Quaternion.Euler(0,0,y);
				
				carrierSymbol.transform.localPosition = qtY*carrierSymbol.transform.localPosition;
				// The symbol's roll shows the target's heading relative to the fighter's.
				angle = fighters[global.Fighter].transform.eulerAngles.y - carrier.eulerAngles.y;
				carrierSymbol.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward); 
			}
			else
				carrierSymbol.active = false;
		}
		if(refueler != null){
			tempVec.x = (refueler.position.x - fighters[global.Fighter].transform.position.x);
			tempVec.y = (refueler.position.z - fighters[global.Fighter].transform.position.z);
			
			tempVec *= radarScale;
			
			if(tempVec.sqrMagnitude <= 2500){
				refuelerSymbol.active = true;
				refuelerSymbol.transform.localPosition = new Vector3(tempVec.x, tempVec.y, 0);
				qtY = Quaternion.Euler(0,0,y);
				
				refuelerSymbol.transform.localPosition = qtY*refuelerSymbol.transform.localPosition;
				angle = fighters[global.Fighter].transform.eulerAngles.y - refueler.eulerAngles.y;
				refuelerSymbol.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward); 
			}
			else
				refuelerSymbol.active = false;
		}
		else{
			// With no refueler assigned, its symbol is hidden.
			refuelerSymbol.active = false;
		}
	}
	
	public void Main(){
	}
}
