/*
 * Handles clicks aimed at the screen centre with a ray up to 10 units long. A left click restarts
 * the Machine on the hit button's parent. A right click lists a machine's materials in the
 * TankInfo text and toggles a pump on or off.
 */
using UnityEngine;
using System.Text;

public class restartscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Restart clicking
		if (Input.GetMouseButtonDown (0) ) { 
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2)); 
			if (Physics.Raycast (ray,out hit, 10)) { 
				if (hit.collider.gameObject.name=="RestartBttn"){
					// The button is a child of the machine, so the Machine is looked up on its
					// parent.
					var machine = hit.collider.gameObject.transform.parent.GetComponent<Machine> ();
					if (machine != null)
						machine.Restart ();
				}

				
			} 
		}

		// Pump controls, displaying
		if (Input.GetMouseButtonDown (1) ) { 
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay(new Vector3(Screen.width/2, Screen.height/2)); 
			if (Physics.Raycast (ray,out hit, 10)) { 
				var go = hit.collider.gameObject;
				var machine = go.GetComponent<Machine>();
				
				if (machine != null)
				{
					var stringBuilder = new StringBuilder();
					stringBuilder.AppendLine(string.Format("Machine {0}", go.name));
					foreach (var i in machine.Materials)
					{
						stringBuilder.AppendLine (string.Format("{0} x {1}", i.Key, i.Value));
					}

					GameObject.Find("TankInfo").GetComponent<UnityEngine.UI.Text>().text = stringBuilder.ToString();
				}

				// When the object carries both components, one right click both shows its contents
				// and toggles the pump.
				var pump = go.GetComponent<Pump>();
				if (pump != null)
				{
					pump.isWorking = !pump.isWorking;
				}
			} 
		}
	}

}
