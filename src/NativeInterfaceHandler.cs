using UnityEngine;
using UnityEngine.Advertisements;

public class NativeInterfaceHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Debug.Log("BACK BUTTON PRESSED");
            Application.Quit();
        }
	}
}
