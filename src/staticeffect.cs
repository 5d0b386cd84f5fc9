using UnityEngine;

/// <summary>
/// Flickers between two static textures.
/// </summary>
public class staticeffect : MonoBehaviour {
	public Texture2D s1, s2;
	private bool anim;

	void changeBG(){
		anim = !anim;
		if (anim) {
			gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex",s1);
		} else {
			gameObject.GetComponent<Renderer>().material.SetTexture("_MainTex",s2);
		}
	}

	// Use this for initialization
	void Start () {
		// Swaps every 0.2 s.
		InvokeRepeating ("changeBG", 0.2f, 0.2f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
