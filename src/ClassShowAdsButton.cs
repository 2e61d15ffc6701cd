/*
 * Enables the button only while a Unity Ads video is ready. When the kids flag is off, it checks
 * readiness at start and then every 151 frames, and runs its Animator only while the button is
 * enabled. A click on the enabled button records a statistic and shows a rewarded video.
 */
using UnityEngine;

public class ClassShowAdsButton : ClassBaseButton {

	private bool isAminExists;
	private Animator animator;

	private int timer;

	public override void Start() {
		base.Start();
		animator = GetComponent<Animator>();
		isAminExists = animator != null;
		if (isAminExists) {
			animator.speed = 0;
		}
		if (!ClassFlags.IsKids) {
			but.interactable = false;
			testAdvertisement();
		}
	}

	void Update() {
		if (!ClassFlags.IsKids) {
			if (++timer > 150) {
				testAdvertisement();
				timer = 0;
			}
        }
	}

	void testAdvertisement() {

		if (but.interactable != UnityEngine.Advertisements.Advertisement.IsReady()) {
			but.interactable = UnityEngine.Advertisements.Advertisement.IsReady();
			if (isAminExists) {
				if (but.interactable) {
					animator.speed = 1;
				} else {
					animator.speed = 0;
				}
			}
		}
	}

	public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData) {
		base.OnPointerClick(eventData);
		if (!but.interactable) {
			return;
		}
		ClassLinks.SendStatistic(ClassLinks.CLICK_ADS, fromWhere);
		ClassUnityAds.ShowVideoAd();

	}
}
