/*
 * Runs one round of a door-and-camera survival game, with its state kept in SaveManager's static
 * fields. A half-second tick, timeradder, drains and refills door and camera power, moves the
 * enemy along one of four preset routes and ends the round if it reaches an open door. Other code
 * asks for a view change by setting SaveManager.mapstate and buttonhaspressed, and Update turns
 * that into a changeBG call that redraws the background, map, doors and static. Start resets those
 * shared fields before the tick begins.
 */
using UnityEngine;
using System.Collections.Generic;

using MoreGamers;
using StartApp;
using UnityEngine.UI;


public class realfivenightgameplay : MonoBehaviour {
	public GameObject BG, map, staticscreen, door1, door2, freddy, retry, quit;
	/// <summary>
	/// pathchoosen is 0 while no route is active, else 1 to 4 to pick myListRute1..4, and
	/// pathcheckpoint indexes that list.
	/// </summary>
	private int countermap, pathchoosen, pathcheckpoint;
	private int timer;
	private bool gameover;
	public AudioSource scream;
	public TextMesh campower, doorpower;
	public List<Texture2D> myListBG = new List<Texture2D>();
	public List<Texture2D> myListMap = new List<Texture2D>();
	public List<Texture2D> myListDoor = new List<Texture2D>();
	public List<int> myListRute1 = new List<int>();
	public List<int> myListRute2 = new List<int>();
	public List<int> myListRute3 = new List<int>();
	public List<int> myListRute4 = new List<int>();
	/// <summary>
	/// Camera index the enemy stands on; 11 and 12 mean the first and second door, and -1 matches
	/// no camera, so it stays hidden.
	/// </summary>
	private int freddypos = 99;
	private bool ismmedia;

    void gameoveradsappear(){
			if (!ismmedia) {
				AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID_A");
			} else {
				AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID_B");
			}
	}

	/// <summary>
	/// Runs every 0.5 s. Each closed door costs 1 power per tick, and with both doors open power
	/// refills by 1 up to 100, so two closed doors drain from 100 in 50 ticks, 25 s.
	/// </summary>
	void timeradder(){
		if (SaveManager.door1closed) {
			SaveManager.doorpower--;
		}
		if (SaveManager.door2closed) {
			SaveManager.doorpower--;
		}
		if (!SaveManager.door1closed && !SaveManager.door2closed && SaveManager.doorpower < 100) {
			SaveManager.doorpower++;
		}
		// Empty power forces both doors open; the textures are only redrawn here in the office
		// view, because changeBG redraws them when the view returns there.
		if (SaveManager.doorpower <= 0) {
			SaveManager.door1closed = SaveManager.door2closed = false;
			if (SaveManager.mapstate == 0) {
				door1.GetComponent<Renderer> ().material.SetTexture ("_MainTex",myListDoor[0]);
				door2.GetComponent<Renderer>().material.SetTexture("_MainTex", myListDoor[2]);
			}
		}

		// Any camera view drains camera power, and at zero the view is forced back to the office.
		if (SaveManager.mapstate > 0) {
			SaveManager.camerapower--;
		} else {
			if (SaveManager.camerapower < 100) {
				SaveManager.camerapower++;
			}
		}
		if (SaveManager.camerapower <= 0) {
			SaveManager.mapstate = 0;
			changeBG ();
		}
		if (!gameover) {
			timer++;
			if (pathchoosen == 0) {
				// A route starts once timer passes 54 - 4*day, e.g. after 51 ticks, about 25 s, on
				// day 1; Range(1, 5) returns 1 to 4.
				if (timer > 54 - SaveManager.day*4) {
					timer = 0;
					pathchoosen = UnityEngine.Random.Range (1, 5);
					pathcheckpoint = 0;
					freddypos = -1;
				}

			} else {
				if (pathchoosen == 1) {
					freddypos = myListRute1 [pathcheckpoint];
				}
				if (pathchoosen == 2) {
					freddypos = myListRute2 [pathcheckpoint];
				}
				if (pathchoosen == 3) {
					freddypos = myListRute3 [pathcheckpoint];
				}
				if (pathchoosen == 4) {
					freddypos = myListRute4 [pathcheckpoint];
				}
				// Values above 10 end the route, and the round is lost only if the matching door
				// is open when the enemy arrives.
				if (freddypos > 10) {
					pathchoosen = 0;
					if (freddypos == 11 && !SaveManager.door1closed) {
						scream.Play ();
						gameover = true;
						Invoke ("gameoveradsappear", 1);
						retry.SetActive (true);
						quit.SetActive (true);
						changeBG ();
					}
					if (freddypos == 12 && !SaveManager.door2closed) {
						scream.Play ();
						gameover = true;
						Invoke ("gameoveradsappear", 1);
						retry.SetActive (true);
						quit.SetActive (true);
						changeBG ();
					}
				}
				// A checkpoint advances every 45 - 4*day ticks (41 on day 1), so each route list
				// must reach a value above 10 before its last index.
				if (timer > 44 - SaveManager.day*4) {
					timer = 0;
					pathcheckpoint++;
				}
			}
		}
	}

	/// <summary>
	/// Counts redraws in countermap and resets it on every sixth, showing an ad then unless the
	/// round is over.
	/// </summary>
	void changeBG(){
		countermap++;
		if (countermap == 3 && ismmedia) {
			MmediaAd.Instance ().LoadInterstitialAd ();
		}
		if (countermap == 6) {
			countermap = 0;
			if (!gameover) {
				if (ismmedia) {
					AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID_B");
				} else if (UnityEngine.Random.Range (0, 2) == 0) {
					AppLovin.InitializeSdk ();
					AppLovin.ShowInterstitial ();
				} else {
					StartAppWrapper.loadAd ();
					StartAppWrapper.showAd ();
					StartAppWrapper.loadAd ();
				}
			}
		}
		if (gameover) {
			SaveManager.mapstate = 0;
		}
		// Hiding the map also forces the office view.
		if (!SaveManager.mapdisplayed) {
			SaveManager.mapstate=0;
			map.GetComponent<Renderer> ().enabled = false;
		} else {
			map.GetComponent<Renderer> ().enabled = true;
		}
		// mapstate indexes both texture lists, so each needs an entry for every view.
		BG.GetComponent<Renderer> ().material.SetTexture ("_MainTex",myListBG[SaveManager.mapstate]);
		map.GetComponent<Renderer>().material.SetTexture("_MainTex", myListMap[SaveManager.mapstate]);
		if (SaveManager.mapstate == 0) {
			staticscreen.SetActive (false);
			door1.SetActive (true);
			door2.SetActive (true);
			// Door textures 0 and 2 are the open first and second doors, and 1 and 3 are the
			// closed ones.
			door1.GetComponent<Renderer> ().material.SetTexture ("_MainTex",myListDoor[0]);
			door2.GetComponent<Renderer>().material.SetTexture("_MainTex", myListDoor[2]);
			if(SaveManager.door1closed){
				door1.GetComponent<Renderer>().material.SetTexture("_MainTex", myListDoor[1]);
			}
			if (SaveManager.door2closed) {
				door2.GetComponent<Renderer>().material.SetTexture("_MainTex", myListDoor[3]);
			}
		} else {
			staticscreen.SetActive (true);
			door1.SetActive (false);
			door2.SetActive (false);

		}
	}

	// Use this for initialization
	void Start () {
			if (ismmedia) {
				AdColony.Configure ("1.0", "ADCOLONY_APP_ID_B", new string[] { "ADCOLONY_ZONE_ID_B" });
			} else {
				AdColony.Configure("1.23", "ADCOLONY_APP_ID_A", new string[] { "ADCOLONY_ZONE_ID_A" });
			}
			SaveManager.moergamers = false;
			SaveManager.mapstate = 0;
			SaveManager.mapdisplayed = false;
			SaveManager.buttonhaspressed = false;
			SaveManager.door1closed = false;
			SaveManager.door2closed = false;
			SaveManager.camerapower = 100;
			SaveManager.doorpower = 100;

		InvokeRepeating ("timeradder", 0.5f, 0.5f);
	}

	// Update is called once per frame
	void Update () {
		campower.text = "Camera power " + SaveManager.camerapower + "%";
		doorpower.text = "Door power " + SaveManager.doorpower + "%";
		if (SaveManager.buttonhaspressed) {
			SaveManager.buttonhaspressed = false;
			changeBG ();
		}
		freddy.GetComponent<Renderer> ().enabled = false;
		// The enemy shows when the current view is its position, and always after game over.
		if (freddypos == SaveManager.mapstate || gameover) {
			freddy.GetComponent<Renderer> ().enabled = true;
		}
		if (Input.GetKeyDown (KeyCode.Escape)) {

			if(ismmedia){
				AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID_B");
			}else{
				AdColony.ShowVideoAd ("ADCOLONY_ZONE_ID_A");
			}
			// Escape returns to scene 0.
			Application.LoadLevel (0);
		}
	}
}
