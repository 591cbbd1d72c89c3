/*
 * Runs one coaster level from the lead cart's side: it reacts to the cart's triggers and
 * collisions, keeps a shared life count, and decides when the level is won or lost. Start sets up
 * lives, fog and skybox, then a coroutine swaps the intro camera for the play camera after a
 * delay. Hazard triggers cost a life, Update turns zero lives into a fail screen, and a barrier
 * hit or a fast turn also ends the run. Holding on the stop trigger completes the level, pays
 * coins, picks a star panel and writes unlock keys. AdShow and AdOnce make each fail path fire its
 * ads once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;
using UnityEngine.UI;

namespace ZenFulcrum.Track {

	public class GamePlay : MonoBehaviour {
		public GameObject MainCam;
		public GameObject WaterINPArticle;
		public GameObject RotatingCam;
		public GameObject BackCam;
		public GameObject EndPointCam;
		public GameObject StartPanel;
		public GameObject PlayPanel;
		public GameObject LevelCompletePanel;
		public GameObject LevelFailPanel;
		public GameObject TutorialPanel;
		public GameObject LevelFailText;
		public GameObject CollosionPAnel;

		public GameObject[] StarsPAnels;

		/// <summary>
		/// Counts the physics steps spent touching the stop trigger; it is never reset, so it only
		/// matters for the first stop reached.
		/// </summary>
		int StopFrames=0;
		/// <summary>
		/// Index into the six-step camera cycle run by ChangeCam, kept between 0 and 5.
		/// </summary>
		int CamView=0;

		public Material skyboxforWater;
		public Material Normal_Skybox;
		bool FrontCam=false;
		public GameObject AboveCamPos;
		public GameObject BackCamPos;
		public GameObject AnimatedHand;
		public GameObject Canvas;
		public GameObject SlowDownText;
		/// <summary>
		/// Set once the run has ended in a fail, so the barrier handler and the delayed fail
		/// coroutine each pass their guard at most once between them.
		/// </summary>
		bool AdShow = false;
		
		/// <summary>
		/// Limits the fail ads in Update to one showing while lives stay at zero; Start and a level
		/// completion set it back to true.
		/// </summary>
		bool AdOnce = true;

		bool WaterPanelCheck=false;
		public Slider Speed;

		/// <summary>
		/// Static, so other scripts can read the remaining lives; Start resets it to 3 on each
		/// level load, and each hazard trigger lowers it by one.
		/// </summary>
		public static int collosion_no;
		public Text collosiontext;

		void Start () {
			AdsManager.Instance.HideAllBanner ();
			AdOnce = true;
			collosion_no = 3;
			WaterPanelCheck = false;
			StartCoroutine ("Wait");
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			// && binds before ||, so this reads as (level 26 to 28) or level 30: levels 26, 27, 28
			// and 30 start with the water skybox and fog.
			if (PlayerPrefs.GetInt ("Level") > 25 && PlayerPrefs.GetInt ("Level") < 29 || PlayerPrefs.GetInt ("Level") == 30) {
				RenderSettings.skybox = skyboxforWater;
				RenderSettings.fog = true;
			}
		}
		/// <summary>
		/// Leaving a water volume undoes what entering it set: the lens effect goes off, the sun
		/// effect comes back, and fog and skybox return to normal.
		/// </summary>
		void OnTriggerExit(Collider Other){
			if (Other.gameObject.CompareTag ("Water")) {
				BackCam.GetComponent<DirtyLensFlare> ().enabled = false;
				BackCam.GetComponent<SunEffec> ().enabled = true;
				RenderSettings.fog = false;
				RenderSettings.skybox = Normal_Skybox;

			}

		}
		/// <summary>
		/// Called on every physics step while the cart rests in a stop trigger. The check runs
		/// before the increment, so with StopFrames at 0 on the first call it first passes on the
		/// 152nd call, once the cart has stayed put long enough.
		/// </summary>
		void OnTriggerStay(Collider Other){
			if (Other.gameObject.CompareTag ("CoasterStop")) {

				if (StopFrames > 150) {
					AdOnce = true;
					PlayUI.failcheck = false;
					// Removing the trigger ends further stay calls, so the completion steps run
					// only once.
					Destroy (Other.gameObject);
					// Freezing the lead cart and the three named followers holds the train still
					// behind the completion panel.
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
					GameObject.Find("Cart2").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
					GameObject.Find("Cart3").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
					GameObject.Find("Cart4").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
					MainCam.SetActive (false);
					LevelCompletePanel.SetActive (true);

					if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
						AdsManager.Instance.ShowMediumRectTopLeft ();
					}

					// Adds the coins counted during this run to the saved total.
					PlayerPrefs.SetInt ("Totalcoins", PlayerPrefs.GetInt ("Totalcoins") + PlayUI.count);
					PlayUI.StarsSounsplay = true;
					// Star panel chosen from PlayUI.time, for example a time of 80 shows panel 0,
					// 60 shows panel 1 and 40 shows panel 2.
					if (PlayUI.time > 70) {
						StarsPAnels [0].SetActive (true);
					}
					if (PlayUI.time > 50 && PlayUI.time < 70) {
						StarsPAnels [1].SetActive (true);
					}
					if (PlayUI.time < 50) {
						StarsPAnels [2].SetActive (true);
					}
					UnlockLevels ();
					// Ads are skipped when the saved ADSUNLOCK flag is 1; otherwise the first
					// ready network is used, trying Unity Ads, then Heyzap, then AdMob.
					if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
						if (Advertisement.IsReady ("")) {
							Advertisement.Show ("");
						} else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
							Heyzap.HZInterstitialAd.Show ();
						} else if (AdsManager.Instance.IsInterstitialReady ()) {
							AdsManager.Instance.ShowAdmobInterstitial ();
						} 
					}
				}
				StopFrames++;
			}
		}

		/// <summary>
		/// Polls the shared life count each frame. At zero the fail panel stays on and the speed
		/// slider is pinned to 0; the ad block is gated by AdOnce, so it runs on the first such
		/// frame only.
		/// </summary>
		void Update () {

			if(collosion_no==0)
			{
				LevelFailPanel.SetActive (true);
				Speed.value = 0;

				if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1 && AdOnce) {
					AdsManager.Instance.ShowMediumRectTopLeft (); 
					// On the fail paths the ad order is Heyzap first, then Unity Ads, then AdMob,
					// unlike the completion path.
					if (Heyzap.HZInterstitialAd.IsAvailable ()) {
						Heyzap.HZInterstitialAd.Show ();
					} else if (Advertisement.IsReady ()) {
						Advertisement.Show ();
					} else if (AdsManager.Instance.IsInterstitialReady ()) {
						AdsManager.Instance.ShowAdmobInterstitial ();
					} 
					AdOnce = false;
				}
			}
		}

		/// <summary>
		/// Hitting a barrier ends the run at once: sound plays, the carts freeze, the main camera
		/// goes off and the fail panel shows. AdShow keeps a second hit, or the delayed fail
		/// coroutine, from repeating this.
		/// </summary>
		void OnCollisionEnter(Collision Col){
			if (Col.gameObject.CompareTag ("Barrier")) {
				if (!AdShow) {
					Canvas.GetComponent<AudioSource> ().Play ();
					Destroy (this.gameObject);
					GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
					GameObject.Find("Cart2").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
					GameObject.Find("Cart3").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
					GameObject.Find("Cart4").GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
					MainCam.SetActive (false);
					LevelFailPanel.SetActive (true);
					if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
						AdsManager.Instance.ShowMediumRectTopLeft ();
						if (Heyzap.HZInterstitialAd.IsAvailable ()) {
							Heyzap.HZInterstitialAd.Show ();
						} else if (Advertisement.IsReady ()) {
							Advertisement.Show ();
						} else if (AdsManager.Instance.IsInterstitialReady ()) {
							AdsManager.Instance.ShowAdmobInterstitial ();
						} 
					}
					AdShow = true;
					// A time scale of 0 pauses physics and scaled timers until something sets it
					// back.
					Time.timeScale = 0;
				}
			}

		}
		/// <summary>
		/// Called through Invoke two seconds after a hazard hit to hide the life-lost panel.
		/// </summary>
		void PanelOFf()
		{
			CollosionPAnel.SetActive (false);
		}
		/// <summary>
		/// The checks up to the Water tag are separate ifs, while Bird through SlowDown form one
		/// else-if chain, so only the first matching tag of that chain acts.
		/// </summary>
		void OnTriggerEnter(Collider Other){
			// Each hazard tag hides its object under the Stunts parent, takes one life, shows the
			// new count and the collision panel, and schedules PanelOFf. The container tags hide
			// Container1 or Container2, whose names differ from the tags.
			if (Other.gameObject.CompareTag ("Spinner")) {
				GameObject.Find ("Stunts").transform.FindChild ("Spinner").gameObject.SetActive (false);
				// With lives starting at 3, the third hazard hit brings the count to 0, which
				// Update turns into a fail.
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}
			if (Other.gameObject.CompareTag ("Spinner1")) {
				GameObject.Find ("Stunts").transform.FindChild ("Spinner1").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}
			if (Other.gameObject.CompareTag ("Spinner2")) {
				GameObject.Find ("Stunts").transform.FindChild ("Spinner2").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}


			if (Other.gameObject.CompareTag ("Darwaza")) {
				GameObject.Find ("Stunts").transform.FindChild ("Darwaza").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}
			if (Other.gameObject.CompareTag ("Darwaza1")) {
				GameObject.Find ("Stunts").transform.FindChild ("Darwaza1").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}
			if (Other.gameObject.CompareTag ("Darwaza2")) {
				GameObject.Find ("Stunts").transform.FindChild ("Darwaza2").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}
			if (Other.gameObject.CompareTag ("Darwaza3")) {
				GameObject.Find ("Stunts").transform.FindChild ("Darwaza3").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}
			if (Other.gameObject.CompareTag ("Darwaza4")) {
				GameObject.Find ("Stunts").transform.FindChild ("Darwaza4").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}








			if (Other.gameObject.CompareTag ("DumDum")) {
				GameObject.Find ("Stunts").transform.FindChild ("DumDum").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}
			if (Other.gameObject.CompareTag ("AXE")) {
				GameObject.Find ("Stunts").transform.FindChild ("AXE").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}

			if (Other.gameObject.CompareTag ("Container1Darwaza")) {
				GameObject.Find ("Stunts").transform.FindChild ("Container1").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}

			if (Other.gameObject.CompareTag ("Container2Darwaza")) {
				GameObject.Find ("Stunts").transform.FindChild ("Container2").gameObject.SetActive (false);
				collosion_no--;
				collosiontext.text = " Life: " + collosion_no;
				CollosionPAnel.SetActive (true);
				Invoke ("PanelOFf", 2);
			}
			// Each coin adds to PlayUI.count, which is added to Totalcoins on completion; the
			// particle is hidden again one second later.
			if (Other.gameObject.CompareTag ("Coin")) {
				GameObject.Find ("Cart").transform.FindChild ("CoinParticle").gameObject.SetActive (true);
				PlayUI.count++;
				Invoke ("CoinParticleOFF", 1f);
			}
			if (Other.gameObject.CompareTag ("Water")) {
				BackCam.GetComponent<DirtyLensFlare> ().enabled = true;
				BackCam.GetComponent<SunEffec> ().enabled = false;
				WaterINPArticle.SetActive (true);
				RenderSettings.skybox=skyboxforWater;
				RenderSettings.fog = true;  
			}
			if (Other.gameObject.CompareTag ("Bird")) {
				
				GameObject.Find ("Crow").GetComponent<Animator> ().SetBool ("Fly", true);
				GameObject.Find ("Crow").GetComponent<Flying> ().enabled = true;
			
			}

			else if (Other.gameObject.CompareTag ("Eagle")) {

				GameObject.Find ("Eagle").GetComponent<Animator> ().SetBool ("Fly", true);
				GameObject.Find ("Eagle").GetComponent<Flying> ().enabled = true;
			}
			else if (Other.gameObject.CompareTag ("SpeedLimit")) {
				Destroy(Other.gameObject);
				TutorialPanel.SetActive (true);
				Time.timeScale = 0;
			}	
			else if (Other.gameObject.CompareTag ("StopAnimatedHand")) {
				Destroy(Other.gameObject);
				GameObject.Find ("AnimatedHand").SetActive (false);
			}			
			else if (Other.gameObject.CompareTag ("EndTutorial")) {
				Destroy(Other.gameObject);
				AnimatedHand.SetActive (true);
				AnimatedHand.GetComponent<Animator> ().SetBool ("HandDown", true);
			}
			else if (Other.gameObject.CompareTag ("Turn")) {
				if (Speed.value > 10) {
					DetrackCoaster ();
				}
			}
			else if (Other.gameObject.CompareTag ("SlowDown")) {
				if (PlayerPrefs.GetInt ("Level") == 1) {
					StartCoroutine ("ShowSlowDownText");
				}
				if (GameObject.Find ("BackCam")) {
					BackCam.SetActive (false);
					EndPointCam.SetActive (true);
				} else if (GameObject.Find ("Main Camera")) {
					MainCam.SetActive (false);
					EndPointCam.SetActive (true);
				}
			}
		}
		/// <summary>
		/// Shows the slow-down hint for four seconds; WaitForSeconds runs on scaled time, so a
		/// pause stretches it.
		/// </summary>
		IEnumerator ShowSlowDownText(){
			SlowDownText.SetActive (true);
			yield return new WaitForSeconds (4);
			SlowDownText.SetActive (false);
		}

		/// <summary>
		/// Started from Start: after seven seconds of intro with the rotating camera, it brings up
		/// the start and play panels and switches to the back camera.
		/// </summary>
		IEnumerator Wait() {
			yield return new WaitForSeconds (7);
			StartPanel.SetActive (true);
			BackCam.SetActive (true);
			RotatingCam.SetActive (false);
			PlayPanel.SetActive (true);
		}

		void CoinParticleOFF()
		{
			GameObject.Find ("Cart").transform.FindChild ("CoinParticle").gameObject.SetActive (false);
		}
		/// <summary>
		/// Turns off the track-following component on all four carts and destroys the FixedJoint on
		/// the lead cart, Cart2 and Cart3, letting the train leave the rails. The fail screen comes
		/// two seconds later from WaitForLevelFailPanel.
		/// </summary>
		void DetrackCoaster(){
			GetComponent<TrackCart> ().enabled = false;
			Destroy (GetComponent<FixedJoint> ());

			GameObject.Find ("Cart2").GetComponent<TrackCart> ().enabled = false;
			Destroy (GameObject.Find ("Cart2").GetComponent<FixedJoint> ());

			GameObject.Find ("Cart3").GetComponent<TrackCart> ().enabled = false;
			Destroy (GameObject.Find ("Cart3").GetComponent<FixedJoint> ());

			GameObject.Find ("Cart4").GetComponent<TrackCart> ().enabled = false;
			StartCoroutine ("WaitForLevelFailPanel");
		}

		/// <summary>
		/// AdShow is checked before the two-second wait, so a barrier hit that has already shown
		/// the fail screen skips this. After the wait it shows the banner and one interstitial,
		/// both fail elements, marks the run ended and pauses the game.
		/// </summary>
		IEnumerator WaitForLevelFailPanel(){
			if (!AdShow) {
				yield return new WaitForSeconds (2f);
				if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
					AdsManager.Instance.ShowBannerTopLeft ();
					if (Heyzap.HZInterstitialAd.IsAvailable ()) {
						Heyzap.HZInterstitialAd.Show ();
					} else if (Advertisement.IsReady ()) {
						Advertisement.Show ();
					} else if (AdsManager.Instance.IsInterstitialReady ()) {
						AdsManager.Instance.ShowAdmobInterstitial ();
					}
				}
				LevelFailText.SetActive (true);
				LevelFailPanel.SetActive (true);

				AdShow = true;
				Time.timeScale = 0;
			}
		}



		/// <summary>
		/// Each call moves one step through a fixed cycle: back camera to the above view, then the
		/// main camera through its right, front, front-cart and left animator states, then back to
		/// the rear view with CamView reset to 0. The animator bools are only set to true here.
		/// </summary>
		public void ChangeCam(){
			if (CamView == 0) {
				BackCam.transform.position = AboveCamPos.transform.position;
				BackCam.transform.rotation = AboveCamPos.transform.rotation;
				CamView++;
			Debug.Log ("Hy");
				Debug.Log ("CamChange");
				
			} else if (CamView == 1) {

				Debug.Log ("Heeeeeeeeeeeeeeeeeeeeeeeey");
				BackCam.SetActive (false);
				MainCam.SetActive (true);
				MainCam.GetComponent<Animator> ().SetBool ("MainCamRight", true);
				CamView++;
				
			} else if (CamView == 2) {
				MainCam.GetComponent<Animator> ().SetBool ("MainCamFrontView", true);
				CamView++;
				
			} else if (CamView == 3) {
				MainCam.GetComponent<Animator> ().SetBool ("MainCamFrontViewCart", true);
				CamView++;
				
			} else if (CamView == 4) {
				MainCam.GetComponent<Animator> ().SetBool ("MainCamLeftView", true);
				CamView++;
			
			} else if (CamView == 5) {
				// Snaps the back camera to its rear position and moves the main camera onto it, so
				// the next cycle starts from a matching view.
				BackCam.transform.position = BackCamPos.transform.position;
				BackCam.transform.rotation = BackCamPos.transform.rotation;
				BackCam.SetActive (true);
				MainCam.SetActive (false);
				MainCam.transform.position = BackCam.transform.position;
				MainCam.transform.rotation = BackCam.transform.rotation;
				CamView = 0;
				
			}
		}
		/// <summary>
		/// Maps the finished level to the unlock key it sets to "T", for example finishing level 2
		/// sets LevelEightUnlock and level 35 sets LevelOneUnlock. The order is not sequential, and
		/// levels with no branch, such as 3 or 9, write nothing.
		/// </summary>
		void UnlockLevels(){
			if (PlayerPrefs.GetInt ("Level") == 26) {
				PlayerPrefs.SetString ("LevelTwentySevenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 2) {
				PlayerPrefs.SetString ("LevelEightUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 14) {
				PlayerPrefs.SetString ("LevelFourUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 4) {
				PlayerPrefs.SetString ("LevelTwoUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 5) {
				PlayerPrefs.SetString ("LevelElevenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 6) {
				PlayerPrefs.SetString ("LevelEighteenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 7) {
				PlayerPrefs.SetString ("LevelThirteenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 8) {
				PlayerPrefs.SetString ("LevelTenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 10) {
				PlayerPrefs.SetString ("LevelTwentyUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 11) {
				PlayerPrefs.SetString ("LevelSeventeenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 12) {
				PlayerPrefs.SetString ("LevelSixUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 13) {
				PlayerPrefs.SetString ("LevelNineteenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 23) {
				PlayerPrefs.SetString ("LevelthirtyfourUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 31) {
				PlayerPrefs.SetString ("LevelSixteenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 16) {
				PlayerPrefs.SetString ("LevelFourteenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 17) {
				PlayerPrefs.SetString ("LevelTwentyThreeUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 18) {
				PlayerPrefs.SetString ("LevelTwentyFiveUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 19) {
				PlayerPrefs.SetString ("LevelThirtyOneUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 20) {
				PlayerPrefs.SetString ("LevelTwentyTwoUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 22) {
				PlayerPrefs.SetString ("LevelThirtTwoUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 32) {
				PlayerPrefs.SetString ("LevelFiveUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 24) {
				PlayerPrefs.SetString ("LevelTwelveUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 25) {
				PlayerPrefs.SetString ("LevelThirtyfiveUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 29) {
				PlayerPrefs.SetString ("LevelThirtyUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 30) {
				PlayerPrefs.SetString ("LevelTwentyEightUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 28) {
				PlayerPrefs.SetString ("LevelTwentySixUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 1) {
				PlayerPrefs.SetString ("LevelSevenUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 27) {
				print ("Complete");
				PlayerPrefs.SetString ("LevelTwentyFourUnlock", "T");
			} else if (PlayerPrefs.GetInt ("Level") == 35) {
				PlayerPrefs.SetString ("LevelOneUnlock", "T");
			}
		}
	}
}
