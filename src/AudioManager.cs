using UnityEngine;

public class AudioManager : MonoBehaviour {
	public static AudioSource audiosource;
	public static AudioManager audiomanager;
	public AudioClip[] grunts;
	// Use this for initialization
	void Awake () {
		audiosource = GetComponent<AudioSource>();
		audiomanager = this;
	}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public static void Grunt(){
		// Random.Range with int bounds excludes the upper bound, so every index is valid; an empty
		// grunts array would throw.
		audiosource.PlayOneShot(audiomanager.grunts[Random.Range(0, audiomanager.grunts.Length)]);
	}
}
