using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	public GameObject Text;
	public int score = 0;

	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var machine = GetComponent<Machine>();
		// At most one dynamite is consumed per frame.
		if (machine.HaveEnough("Dynamite", 1))
		{
			machine.RemoveMaterial("Dynamite", 1);
			score++;
		}
		
		Text.GetComponent<Text> ().text = score + " Dynamites produced.";


	
	}
}
