/*
 * A scene-wide controller, reachable through the static oo, that other scripts use to reach the
 * player, the camera, the level script and the train list. UI slider callbacks store throttle,
 * brake and reverser values, and FixedUpdate copies them onto the player's train while one is
 * driven. Pointer input is raycast against touchMask and dispatched by the hit collider's tag. The
 * controller also handles pausing, leaving and jumping between trains, and the crash, locked and
 * unlocked panels.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;


public class gpControl : MonoBehaviour {

	public bool paused;

	public static gpControl oo;
	public List<train> trains;
	public train plrTrain;
	public trainUnit plrEngine;
	public Transform player;
	public lvlControl lvlScript;
	public camFollow camScript;

	public float tAxis;
	public float bAxis;
	public float rAxis;
	public bool pBrake;

	public GameObject lbContainer; //lockblocks container
	public GameObject pnl_Locked;
	public GameObject txt_noAd;
	public GameObject btn_showAd;

	public GameObject pnl_Unlocked;

	public GameObject txt_derailment;

	public GameObject pnl_PauseMenu;


	public GameObject pnl_TrainControl;
	public Slider sld_Throttle;
	public Slider sld_Brakes;
	public Slider sld_Reverser;
	public Text txt_Speedo;

	public bool debug;


	private RaycastHit hit;
	public LayerMask touchMask;
	public LayerMask clampMask;
	public bool crashed;

	void Awake ()
	{
		// Turning vSync off lets targetFrameRate take effect, capping the game at 30 frames per
		// second.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 30;
		// Scripts that read oo in their own Awake, such as characterX, depend on this Awake
		// running first.
		oo = this;
		trains = new List<train>();

	}

	// Use this for initialization
	void Start () {

	}
	// Update is called once per frame
	void Update () {
		if (Application.isEditor)
		{
		detectClick();
		}
		else
		{
		detectTouch();
		}
		
		if(Input.GetKeyDown(KeyCode.Escape) && !paused)
		{
			pauseGame();
		}
	}

	void FixedUpdate ()
	{
		if (plrTrain != null) // player is driving a train
		{
			//set train inputs from UI sliders

			plrTrain.tAxis = tAxis/10;
			plrTrain.bAxis = bAxis;
			plrTrain.rAxis = rAxis;
			plrTrain.pBrake = pBrake;

		}

	}

	public void setThrottle ()
	{
		tAxis = sld_Throttle.value;
	}

	public void setBrakes ()
	{
		bAxis = sld_Brakes.value;
	}

	public void setReverser ()
	{
		rAxis = sld_Reverser.value;
	}

	public void setBell()
	{
		if (plrEngine != null )
		{
			plrEngine.engSounds.setBell();
		}
	}

	public void setHLF()
	{
		if (plrEngine != null)
		{
			plrEngine.engLights.setHLF();
		}
	}

	public void setHLB()
	{
		if (plrEngine != null)
		{
		plrEngine.engLights.setHLB();
		}
	}

	// CAm home\cab\engine
	
	public void setView()
	{
		// Each call advances the view cycle: from on foot to the first unit, then to the last
		// unit, then back on foot.
		if (camScript.view == 0)
		{
			camScript.setMode(1);
			camScript.target = plrTrain.units[0].transform;
			camScript.view = 1;
		}
		else if (camScript.view == 1)
		{
			camScript.setMode(1);
			camScript.target = plrTrain.units[plrTrain.units.Count - 1].transform;
			camScript.view = 2;
		}
		else if (camScript.view == 2)
		{
			camScript.setMode(0);
			camScript.view = 0;
		}
	
	}

	public void setupTrainControls ()
	{
		pnl_TrainControl.SetActive(true);

		// Loads the train's current state into the sliders, with the throttle scaled back up by
		// 10.
		sld_Brakes.value = plrTrain.bAxis;
		sld_Reverser.value = plrTrain.rAxis;
		sld_Throttle.value = plrTrain.tAxis * 10;
	}

	public void exitTrain ()
	{
		// Needs rideCar to be set. The train left behind is set to zero throttle, zero reverser
		// and full brake.
		player.position = player.GetComponent<characterX>().rideCar.exitPos.position;
		camScript.setMode(0);

		plrTrain.tAxis = 0;
		plrTrain.rAxis = 0;
		plrTrain.bAxis = 1;


		pnl_TrainControl.SetActive(false);
		plrTrain = null;
		plrEngine = null;
	}

	public void jumpToTrain (trainUnit tu)
	{
		// Any train being driven is left at zero throttle and full brake; unlike exitTrain, this
		// does not clear plrEngine.
		player.position = tu.exitPos.position;
		camScript.setMode(0);
		camScript.view = 0;

		if (plrTrain != null )
		{
			plrTrain.tAxis = 0;
			plrTrain.rAxis = 0;
			plrTrain.bAxis = 1;
			pnl_TrainControl.SetActive(false);
			plrTrain = null;
		}
	}
	
	public void jumpToStart (Transform pos)
	{
		player.position = pos.position;
		camScript.setMode(0);
		camScript.view = 0;
	}

	public void pauseGame ()
	{
		// Toggles pause; a time scale of 0 stops physics and scaled timers, and the audio listener
		// pauses along with it.
		if (paused)
		{
			AudioListener.pause = false;
			paused = false;
			pnl_PauseMenu.SetActive(false);
			Time.timeScale = 1f;
		}
		else
		{
			AudioListener.pause = true;
			paused = true;
			pnl_PauseMenu.SetActive(true);
			Time.timeScale = 0f;
		}
	}

	public void quitGame ()
	{
		AudioListener.pause = false;
		Time.timeScale = 1f;
		SceneManager.LoadScene("menu");
	}


	public void setCrash ()
	{
		txt_derailment.SetActive(true);
		crashed = true;
	}

	public void lockedContent ()
	{
		// The show-ad button is enabled only when the rewardedVideo placement is ready; otherwise
		// the no-ad text appears.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			btn_showAd.GetComponent<Button>().interactable = true;
			txt_noAd.SetActive(false);
		}
		else
		{
			btn_showAd.GetComponent<Button>().interactable = false;
			txt_noAd.SetActive(true);
		}
		pnl_Locked.SetActive(true);

	}


	public void showRV()
	{
		myUnityAds.oo.ShowRewardedVideo ();
	}


	public void unlockedContent ()
	{
		pnl_Unlocked.SetActive(true);

		Destroy(lbContainer);
	}

	public void detectTouch ()
	{
		// For each touch that began this frame, casts a ray of up to 100 units.
		hit = new RaycastHit(); // empty slate
		for(int i = 0; i < Input.touchCount; i++)
		{
			
			if(Input.GetTouch(i).phase.Equals(TouchPhase.Began))
			{
				Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
				if(Physics.Raycast(ray, out hit, 100.0f, touchMask.value ))
				{
					// A Pin hides the object two levels above it and splits the train there. A
					// Switch responds only within 70 units of the camera. Repos enters a cab. Lock
					// records the grandparent object and opens the locked panel.
					if (hit.collider.tag == "Pin")
					{
						hit.collider.transform.parent.parent.gameObject.SetActive(false);
						hit.collider.transform.parent.GetComponentsInParent<trainUnit>()[0].manualSplit(hit.collider.transform.parent.parent);
					}
					else if (hit.collider.tag == "Switch" && Vector3.Distance(camScript.transform.position, hit.collider.transform.position) < 70)
					{
						hit.collider.transform.GetComponentInParent<switchBox>().switchTrack();
					}
					else if (hit.collider.tag == "Repos" )
					{
						hit.collider.transform.GetComponent<reposPlayer>().enterCab();
					}
					else if (hit.collider.tag == "Lock")
					{
						oo.lbContainer = hit.collider.transform.parent.parent.gameObject;
						lockedContent();
					}
				}	
			}
		}
	}

	public void detectClick ()
	{
		// Mouse path used in the editor, with the same tag dispatch as detectTouch, for the left
		// button only.
		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(ray, out hit, 100.0f, touchMask.value))
			{
				if (hit.collider.tag == "Pin")
					{
						hit.collider.transform.parent.parent.gameObject.SetActive(false);
						hit.collider.transform.parent.GetComponentsInParent<trainUnit>()[0].manualSplit(hit.collider.transform.parent.parent);
					}
					else if (hit.collider.tag == "Switch" && Vector3.Distance(camScript.transform.position, hit.collider.transform.position) < 70)
					{
						hit.collider.transform.GetComponentInParent<switchBox>().switchTrack();
					}
					else if (hit.collider.tag == "Repos" )
					{
						hit.collider.transform.GetComponent<reposPlayer>().enterCab();
					}
						else if (hit.collider.tag == "Lock")
					{
						oo.lbContainer = hit.collider.transform.parent.parent.gameObject;
						lockedContent(); 
					}
			}	
		}
	}
}
