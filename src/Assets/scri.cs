using UnityEngine;

public class scri : MonoBehaviour {

public GameObject foo;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Okay(){
		// Once foo is destroyed, Unity compares it equal to null, so later calls do nothing.
		if (foo != null) {
			Destroy (foo);
		}
	}
}
