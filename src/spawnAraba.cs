/*
 * Awake activates the truck chosen by the index saved under "secilentir". It attaches the minimap
 * camera and the RCC camera to that truck and adds LevelSecim, set to the current level, and
 * yükBaglama.
 */
using UnityEngine;

public class spawnAraba : MonoBehaviour {

	public GameObject[] tırlar;
	private int spawnlayacagiAraba;
	public GameObject miniMapCamera;

	void Awake () {
		// GetInt returns 0 when the key was never saved, so the first truck is the default; the
		// index must lie within tırlar.
		spawnlayacagiAraba = PlayerPrefs.GetInt("secilentir");
		tırlar[spawnlayacagiAraba].SetActive(true);
		miniMapCamera.transform.parent = tırlar[spawnlayacagiAraba].transform;
		GameObject.Find("RCCMainCamera").GetComponent<RCCCarCamera>().playerCar = tırlar[spawnlayacagiAraba].transform;
		tırlar[spawnlayacagiAraba].AddComponent <LevelSecim>();
		tırlar[spawnlayacagiAraba].GetComponent<LevelSecim>().bolum = Application.loadedLevel;
		tırlar[spawnlayacagiAraba].AddComponent <yükBaglama>();
	}

	void Update () {
	
	}
}
