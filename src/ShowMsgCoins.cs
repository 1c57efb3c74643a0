using UnityEngine;
using System.Collections;

public class ShowMsgCoins : MonoBehaviour {
	
	public GUIText myGUItext;
	public Transform target_one;
	private float distance;
	AudioSource audioSource;
	public AudioClip score_sound;
	public GameObject ss;
	public GameObject[] totalCoins;
	
	public int guiTime = 1;
	
	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource>();

		
	}
	
	// Update is called once per frame
	void Update () {
		// Searches the scene for all objects tagged coin1 every frame.
		totalCoins = GameObject.FindGameObjectsWithTag ("coin1");
		
		distance = Vector3.Distance(transform.position, target_one.position);
		// Inside 3 units the clip plays through before it starts again, as in ShowMsg.
		if (distance < 3 && !audioSource.isPlaying)
		{
			audioSource.clip = score_sound;
			audioSource.Play();
			StartCoroutine(GuiDisplayTimer());
		
		}
	}

	void OnTriggerEnter(Collider collision) {
		// Only an object named exactly "CarPlayer" collects the coin.
		if (collision.name == "CarPlayer")
		{
			audioSource.clip = score_sound;
			audioSource.Play();
			StartCoroutine(GuiDisplayTimer());
			// The shared coin count goes up by one before ss is destroyed.
			GameTimer.dollar_count += 1;
			Destroy (ss);
			
		} else {
			
		}
	}

	IEnumerator GuiDisplayTimer()
	{
		yield return new WaitForSeconds(guiTime);
	}
}
