using UnityEngine;
using System.Collections;

/// <summary>
/// Receives the weapon messages GamePlayController sends; the selected weapon is saved as
/// "SelectedWeaponOfPlayer".
/// </summary>
public class WeaponManager : MonoBehaviour {
	public GameObject[] weapons;
	public GameObject zoomView;
	public float fireDelay = 0.5f;
	int selectedWeapon;
	bool shooting;
	int burst;

	void Start () {
		SelectedWeaponUpdate (0);
	}

	void SelectedWeaponUpdate (int weapon) {
		selectedWeapon = weapon;
		for (int i = 0; i < weapons.Length; i++)
			weapons[i].SetActive (i == weapon);
		PlayerPrefs.SetInt ("SelectedWeaponOfPlayer", weapon);
	}

	void ChangeWeapon () {
		SelectedWeaponUpdate ((selectedWeapon + 1) % weapons.Length);
	}

	void Zoom () {
		zoomView.SetActive (!zoomView.activeSelf);
	}

	void DisableZoom () {
		zoomView.SetActive (false);
	}

	void Shoot () {
		shooting = true;
		StartCoroutine (Fire (++burst));
	}

	void StopShoot () {
		shooting = false;
	}

	// A new press starts a new burst, so an older one waiting out its delay stops.
	IEnumerator Fire (int thisBurst) {
		while (shooting && thisBurst == burst) {
			weapons[selectedWeapon].SendMessage ("LaunchRocketNow", SendMessageOptions.DontRequireReceiver);
			yield return new WaitForSeconds (fireDelay);
		}
	}
}
