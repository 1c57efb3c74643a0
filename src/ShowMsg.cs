using UnityEngine;
using System.Collections;

public class ShowMsg : MonoBehaviour {

	public GUIText myGUItext;
	public Transform target_one;
	private float distance;
	AudioSource audioSource;
	public AudioClip score_sound;

	public int guiTime = 1;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();

	
	}
	
	// Update is called once per frame
	void Update () {
		// Plays the sound while within 3 units, starting it again only once it has played through.
		distance = Vector3.Distance(transform.position, target_one.position);
		if (distance < 3 && !audioSource.isPlaying)
		{
			audioSource.clip = score_sound;
			audioSource.Play();
			StartCoroutine(GuiDisplayTimer());
		}
	}

	/// <summary>
	/// Only waits guiTime seconds and then ends, with no other effect.
	/// </summary>
	IEnumerator GuiDisplayTimer()
	{
		yield return new WaitForSeconds(guiTime);
	}
}
