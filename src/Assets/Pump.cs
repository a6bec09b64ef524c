/*
 * Each frame while switched on, moves one material from the Machine on From to the Machine on To,
 * and shows the On or Off object for its state.
 */
using UnityEngine;

public class Pump : MonoBehaviour {

	public string What;
	public GameObject From;
	public GameObject To;
	public GameObject On;
	public GameObject Off;

	public float speed = 2f;
	public bool isWorking=true;




	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (isWorking) {
			On.SetActive (true);
			Off.SetActive (false);
			DoWork();

		} else {
			On.SetActive (false);
			Off.SetActive (true);
		}
	
	}

	private void DoWork ()
	{
		if (From != null && To != null) {
			var driller  = From.GetComponent<Machine>();
			var builder = To.GetComponent<Machine>();

			if (builder.IsFull()) return; //blokuj wszystko, jak builder sie nie miesci.

			if (driller.Have(What))
			{
				// The amount is capped by what the source holds and by the target's free space:
				// speed 2 at 0.02 seconds per frame moves 0.04.
				var perFrame = Time.deltaTime * speed;
				var transportable = driller.Materials[What];
				if (perFrame <= transportable){
					transportable = perFrame;

				}

				if (builder.FreeSpace()<transportable){
					transportable = builder.FreeSpace();
				}
				builder.AddMaterial(What, transportable);
				driller.RemoveMaterial(What,transportable);

			}
		}
	}


	
}
