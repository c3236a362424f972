using UnityEngine;

public class NoAdsInUnityEditorWarningLogic : MonoBehaviour {

	public bool displayWarningText;

	void Awake () {
		
	}

	// Use this for initialization
	void Start () {
		//only change the text color if it's set to be visible
		if (displayWarningText == true) {
			gameObject.GetComponent<GUIText>().color = Color.red;
		}
		
	}

	// Update is called once per frame
	void Update () {
	
	}
}
