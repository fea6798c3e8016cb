using UnityEngine;
using UnityEngine.UI;

public class canvasCode : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Awake(){
		CanvasScaler canvasScaler = GetComponent <CanvasScaler> ();
		float scaleW = Screen.width / canvasScaler.referenceResolution.x;
		float scaleH = Screen.height / canvasScaler.referenceResolution.y;

		// A screen relatively wider than the reference matches height, otherwise width, so the
		// canvas scales to the tighter dimension.
		canvasScaler.matchWidthOrHeight = (scaleW > scaleH) ? 1 : 0;
	}
}
