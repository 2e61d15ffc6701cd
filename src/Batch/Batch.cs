/*
 * Declares the callback signatures and enums shared by code redemption, URL redemption, feature
 * restoring and interstitial placements, plus per-platform notification flags. Failure callbacks
 * for codes and URLs receive both a FailReason and a CodeErrorInfo, while restore failures get
 * only the FailReason.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Batch {

    public delegate void RedeemCodeSuccessHandler(string code, Offer offer);
    public delegate void RedeemCodeFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
    public delegate void RedeemAutomaticOfferHandler(Offer offer);
    public delegate void RedeemURLCodeFoundHandler(string code);
    public delegate void RedeemURLFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
    public delegate void RedeemURLSuccessHandler(string code, Offer offer);
    public delegate void RestoreSuccessHandler(List<Feature> features);
    public delegate void RestoreFailedHandler(FailReason reason);
    public delegate void InterstitialReadyHandler(string placement);
    /// <summary>
    /// Marked obsolete, so any use still compiles but raises a compiler warning naming the
    /// replacement.
    /// </summary>
    [Obsolete("Use InterstitialReadyHandler")]
    public delegate void AdAvailableForPlacementHandler(string placement);
    public delegate void FailedToLoadInterstitialHandler(string placement);
    [Obsolete("Use FailedToLoadInterstitialForPlacementHandler")]
    public delegate void FailedToLoadAdForPlacementHandler(string placement);

    public enum FailReason {
		NETWORK_ERROR,
		INVALID_API_KEY,
		DEACTIVATED_API_KEY,
		INVALID_CODE,
		UNEXPECTED_ERROR,
		MISMATCH_CONDITIONS
	}

	public enum CodeErrorInfoType {
		OFFER_PAUSED,
		OFFER_ALREADY_ACQUIRED,
		ALREADY_CONSUMED,
		OFFER_CAPPED,
		OFFER_EXPIRED,
		UNKNOWN_CODE,
		MISSING_CONDITIONS,
		OFFER_UNSUPPORTED,
		OFFER_NOT_STARTED,
		USER_NOT_TARGETED,
		SERVER_ERROR
	}
		
	/// <summary>
	/// Flag values are distinct powers of two so they can be combined with |; for example Badge |
	/// Alert is 1 + 4 = 5, and None is 0.
	/// </summary>
	public enum IOSNotificationType {
		None = 0,
		Badge = 1 << 0,
		Sound = 1 << 1,
		Alert = 1 << 2
	}

	/// <summary>
	/// Same scheme with a different layout: Sound | Vibrate is 3 and Alert is 8 here but 4 in the
	/// iOS enum, so numbers don't line up between the two.
	/// </summary>
	public enum AndroidNotificationType {
		None = 0,
		Sound = 1 << 0,
		Vibrate = 1 << 1,
		Lights = 1 << 2,
		Alert = 1 << 3
	}
		
	// Kept for retrocompatibility 
	[Obsolete("Batch Ads has been discontinued")]
	public enum AdsError {
		NETWORK_ERROR,
		NO_AD_AVAILABLE,
		UNKNOWN_PLACEMENT,
		UNEXPECTED_ERROR
	}
}
