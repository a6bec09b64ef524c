/*
 * Stores amounts of named materials for one machine against a capacity, and Pump, Score and
 * restartscript change them through the internal methods. Each frame Update sums all amounts to
 * size the gauge, then shows the full marker and either the working or the restart button.
 */
using UnityEngine;
using System.Collections.Generic;

public class Machine : MonoBehaviour {
	public Dictionary<string, float> Materials = new Dictionary<string, float>();
	public string Name;
	public bool IsWorking = true;

	public float MaxCapacity = 10;

	public Vector3 savedPos;

	public GameObject Gauge;
	public GameObject Full;

	public GameObject WorkingBttn;
	public GameObject RestartBttn;

	/// <summary>
	/// Remembers the gauge's start position so Update can offset from it instead of drifting.
	/// </summary>
	void Start() {
		if (Gauge != null)
			savedPos = Gauge.transform.position;
	}
	
	void Update() {
		if (Gauge != null) {
			var amount = 0f;
			foreach (var i in Materials)
				amount += i.Value;
			
			// Height is the fill fraction over five, and the gauge is raised by half the fraction:
			// with 5 of 10 held, scale y is 0.1 and the gauge moves up 0.25.
			Gauge.transform.localScale = new Vector3(0.12f, (amount / MaxCapacity) / 5, 0.12f);
			Gauge.transform.position = savedPos + new Vector3(0, amount / MaxCapacity / 2, 0);
		}
		if (IsWorking) {
			RestartBttn.SetActive (false);
			WorkingBttn.SetActive (true);
		} else {
			RestartBttn.SetActive (true);
			WorkingBttn.SetActive (false);
		}

		if (IsFull ()) {
			Full.SetActive (true);
		} else {
			Full.SetActive (false);
		}


	}

	internal bool HaveEnough (string material, int amount)
	{			
		if (Materials.ContainsKey (material) == false)
			return false;

		if (Materials[material] < amount)
			return false;

		return true;
	}

	/// <summary>
	/// Unknown materials are ignored; known ones may go below zero, which is only logged.
	/// </summary>
	internal void RemoveMaterial (string material, float amount)
	{
		if (Materials.ContainsKey (material)) {
			Materials [material] -= amount;
			if (Materials[material] < 0)
				Debug.LogError(material + " < 0!");
		}
	}

	internal void AddMaterial (string produce, float value)
	{
		if (Materials.ContainsKey (produce) == false)
			Materials.Add (produce, 0);

		Materials [produce] += value;
	}
	internal bool IsFull(){
		var amount = 0f;
		foreach (var i in Materials)
			amount += i.Value;
		if (amount >= MaxCapacity)
			return true;
		else
			return false;
	}
	internal bool Have(string What){
		if (Materials.ContainsKey (What))
			return true;
		else
			return false;
	}
	internal float FreeSpace(){
		var amount = 0f;
		foreach (var i in Materials)
			amount += i.Value;
		return MaxCapacity - amount;
	}

	internal void Restart(){
		Materials.Clear ();
		IsWorking = true;
	}
}
