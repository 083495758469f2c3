// Stand-ins for the plug-ins: DOTween's DOTweenAnimation (no animation: its calls do
// nothing), the car controller RCC (no driving physics: speed and distance come from how far the car's
// transform is moved) and the ad SDK's scripts (each request goes to Advertisement.Show; no reward is
// ever granted).
using UnityEngine;
using UnityEngine.Advertisements;

namespace DG.Tweening
{
	public class DOTweenAnimation : Component
	{
		public void DORestart(bool fromHere = false) { }
		public void DOPlayBackwards() { }
	}
}

public class RCC_Settings
{
	public static readonly RCC_Settings Instance = new RCC_Settings();
	public bool useSteeringWheelForSteering, useAccelerometerForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	public float speed, distanceTravelled;
	AudioSource engineSound;
	Vector3 lastPosition;
	bool counting;

	void Awake()
	{
		engineSound = gameObject.AddComponent<AudioSource>();
		engineSound.Play();
		SoundSettingMenu();
	}

	// Counts from the first Update, so placing the car on its spawn point in Start is no distance.
	void Update()
	{
		float moved = counting ? Vector3.Distance(transform.position, lastPosition) : 0;
		distanceTravelled += moved;
		speed = Time.deltaTime > 0 ? moved / Time.deltaTime * 3.6f : 0;
		lastPosition = transform.position;
		counting = true;
	}

	public void SoundSettingMenu() => engineSound.mute = PlayerPrefs.GetInt("VSound") == 1;
}

public class ShowInterstitialScript : MonoBehaviour
{
	public static ShowInterstitialScript instance;
	void Awake() => instance = this;
	public void ShowInterstitialButtonClicked() => Advertisement.Show("interstitial");
}

public class UnityAdsExample : MonoBehaviour
{
	public static UnityAdsExample instance;
	void Awake() => instance = this;
	public void buttonIndexShow(int index) => Advertisement.Show("rewardedVideo " + index);
}

public class chart_Ads : MonoBehaviour
{
	public static chart_Ads chart_AdsInstance;
	void Awake() => chart_AdsInstance = this;
	public void ShowAds() => Advertisement.Show("chart");
}
