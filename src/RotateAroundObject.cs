using UnityEngine;

public class RotateAroundObject : MonoBehaviour {

	public GameObject gameObjectToRotateAround;
	public Vector3 rotationVector = Vector3.zero;
	public float rotateSpeed = 100.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.RotateAround(gameObjectToRotateAround.transform.position, rotationVector, rotateSpeed * Time.deltaTime);
	
	}
}
