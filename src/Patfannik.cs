/*
 * Runs the vehicle's dashboard lights, turn signals, hazard lights, horn and sounds from named
 * button events. Awake sets the AniOn parameter on the Animator found on ControlAnimation, and
 * Start switches it to AniOff two seconds later; Start also finds any light and sign objects left
 * unassigned, by tag, and hides them. ButtonEvents takes an event string, flips that control's
 * bool flag, and shows or hides the matching light, sign and "Dis" button overlays while playing
 * or stopping audio. The turn signal and hazard cases schedule a stop method six seconds ahead
 * with Invoke, and that method clears the flag and hides the signs again.
 */
using UnityEngine;

public class Patfannik : MonoBehaviour {

	///	LIGHT & HORN
		public AudioSource ClickBut;
		public AudioSource audio,horn,gear;
	
		public bool isGear,isBreak,isHorn,isLeft,isRigh,isAvarage,isHead;
	
		public GameObject HeadLight;
		public GameObject QirmiziIsiq;
		/// <summary>
		/// Static, so every instance shares both sign objects; Start searches by tag only while the
		/// field is still null, so later instances reuse the first lookup.
		/// </summary>
		public static GameObject LeftSign;
		public static GameObject RightSign;
	
		public GameObject LeftBut;
		public GameObject LeftButDis;
		public GameObject RightBut;
		public GameObject RightButDis;
		public GameObject avarenyBut;
		public GameObject avarenyButDis;

		/// <summary>
		/// Assigned in Awake; ButtonAni uses it.
		/// </summary>
		Animator ControlAnimation;
	
		/// <summary>
		/// Called by name through Invoke in Start, two seconds after startup, so renaming this
		/// method breaks that call without a compile error.
		/// </summary>
		public void ButtonAni() {
			ControlAnimation.SetBool("AniOff",true);
			ControlAnimation.SetBool("AniOn",false);
		}

		/// <summary>
		/// Awake runs before Start, so AniOn is already set when Start schedules ButtonAni to turn
		/// it off. This throws if no active object named ControlAnimation exists or it has no
		/// Animator.
		/// </summary>
		public void Awake () {
			ControlAnimation= GameObject.Find("ControlAnimation").GetComponent<Animator>();
			ControlAnimation.SetBool("AniOn",true);
		}
		
		// Use this for initialization
		public void Start () {
			Invoke("ButtonAni",2f);

			// FindWithTag returns only active objects, so these lookups must stay ahead of the
			// SetActive(false) calls below; after those run, a search would find nothing.
			if(LeftSign == null) {
				LeftSign = GameObject.FindWithTag("LeftSign");	
			}
			if(RightSign == null) {
				RightSign = GameObject.FindWithTag("RightSign");	
			}
			if(HeadLight == null) {
				HeadLight = GameObject.FindWithTag("HeadLight");
			}
			if(QirmiziIsiq == null) {
				QirmiziIsiq = GameObject.FindWithTag("QirmiziIsiq");
			}

			// Everything starts switched off, including the "Dis" overlays that mark a pressed
			// indicator button.
			QirmiziIsiq.SetActive(false);
			HeadLight.SetActive(false);
			LeftSign.SetActive(false);
			RightSign.SetActive(false);
			LeftButDis.SetActive(false);
			RightButDis.SetActive(false);
			avarenyButDis.SetActive(false);
		}
	
		/// <summary>
		/// A string that matches no case does nothing. Each toggle case flips its flag first, so a
		/// second call with the same event undoes the first.
		/// </summary>
		public void ButtonEvents (string EVENT)	{
			
			switch (EVENT) 	{
		
				case "ClickSound": 
					ClickBut.Play();
					break;
					
				case "GearSound":
					isGear=!isGear;
					if(isGear) {
						gear.Play();
					} else {
						gear.Play();
					}
					break;	
				
				case "HornEnable": 
					isHorn=!isHorn;
					if(isHorn) {
						horn.Play();
					} else {
						horn.Stop();
					}
					break;
				
				case "BreakLighEnable":
					isBreak=!isBreak;
					if(isBreak) {
						QirmiziIsiq.SetActive(true);
					} else {
						QirmiziIsiq.SetActive(false);
					}
					break;
					
				// The head light drives QirmiziIsiq too, so turning the head light off hides
				// QirmiziIsiq even when isBreak is true.
				case "HeadLighEnable":
					isHead=!isHead;
					if(isHead) {
						HeadLight.SetActive(true);
						QirmiziIsiq.SetActive(true);
					} else {
						HeadLight.SetActive(false);
						QirmiziIsiq.SetActive(false);
					}
					break;
				
				// Turning the left signal on hides the right sign and the right and hazard
				// overlays, so only one indicator mode is shown at a time.
				case "LeftSignEnable": 
					isLeft=!isLeft;
					if(isLeft) {
						LeftSign.SetActive(true);
						RightSign.SetActive(false);
						LeftButDis.SetActive(true);
						RightButDis.SetActive(false);
						avarenyButDis.SetActive(false);
						audio.Play();
						// The indicator sound and sign switch off after six seconds; another
						// indicator's pending stop is cancelled so it can't cut this one short.
						CancelInvoke("RightAudioStop");
						CancelInvoke("OrtaAudioStop");
						Invoke("LeftAudioStop",6f);
					} else {
						LeftSign.SetActive(false);
						RightSign.SetActive(false);
						LeftButDis.SetActive(false);
						audio.Stop();
					}
					break;
					
				case "RightSignEnable": 
					isRigh=!isRigh;
					if(isRigh) {
						RightSign.SetActive(true);
						LeftSign.SetActive(false);
						RightButDis.SetActive(true);
						LeftButDis.SetActive(false);
						avarenyButDis.SetActive(false);
						audio.Play();
						CancelInvoke("LeftAudioStop");
						CancelInvoke("OrtaAudioStop");
						Invoke("RightAudioStop",6f);
					} else {
						RightSign.SetActive(false);
						LeftSign.SetActive(false);
						RightButDis.SetActive(false);
						audio.Stop();
					}
					break;
					
				// Hazard mode shows both signs and only the hazard overlay, then cancels both
				// single-side stops before it schedules its own stop.
				case	"AvarageEnable": 
						isAvarage=!isAvarage;
				if(isAvarage) {
					RightSign.SetActive(true);
					LeftSign.SetActive(true);
					RightButDis.SetActive(false);
					LeftButDis.SetActive(false);
					avarenyButDis.SetActive(true);
					audio.Play();
					CancelInvoke("LeftAudioStop");
					CancelInvoke("RightAudioStop");
					Invoke("OrtaAudioStop",6f);
				} else {
						RightSign.SetActive(false);
						LeftSign.SetActive(false);
						RightButDis.SetActive(false);
						LeftButDis.SetActive(false);
						avarenyButDis.SetActive(false);
						audio.Stop();
					}
					break;
					
		
				}
	
				}	
	
		/// <summary>
		/// Reached through Invoke six seconds after the left signal turns on, unless a CancelInvoke
		/// removes it first. Clearing isLeft means the next LeftSignEnable turns the signal back on
		/// instead of off.
		/// </summary>
		public void LeftAudioStop() {
	
		isLeft=false;
		audio.Stop();
		LeftSign.SetActive(false);
		RightSign.SetActive(false);
		LeftButDis.SetActive(false);
	
	}

	public void RightAudioStop() {

		isRigh=false;
		audio.Stop();
		RightSign.SetActive(false);
		LeftSign.SetActive(false);
		RightButDis.SetActive(false);

	}
	/// <summary>
	/// Stop for the hazard mode; it resets every overlay, because hazard mode may have changed any
	/// of them.
	/// </summary>
	public void OrtaAudioStop() {
		
		isAvarage=false;
		audio.Stop();
		RightSign.SetActive(false);
		LeftSign.SetActive(false);
		RightButDis.SetActive(false);
		LeftButDis.SetActive(false);
		avarenyButDis.SetActive(false);
	}
	}
