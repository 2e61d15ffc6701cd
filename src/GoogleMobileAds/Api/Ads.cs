/*
 * Declares public ad-related enums for banner placement, gender and native ad kind, together with
 * interfaces for custom and default in-app purchase processing and the purchase result each
 * receives.
 */
using UnityEngine;

namespace GoogleMobileAds.Api {
    /// <summary>
    /// Numbers are set explicitly, so reordering members leaves each value unchanged.
    /// </summary>
    public enum AdPosition {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5
    }

    public enum Gender {
        Unknown = 0,
        Male = 1,
        Female = 2
    }

    public enum NativeAdType {
        CustomTemplate
    }

    public interface ICustomInAppPurchase {
        string ProductId {
            get;
        }

        void RecordResolution(PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    public interface IDefaultInAppPurchaseProcessor {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);

        // Validate using specified Base64 encoded public key.
        // This is only used on Android.
        string AndroidPublicKey {
            get;
        }
    }
    public interface IInAppPurchaseResult {
        string ProductId {
            get;
        }

        void FinishPurchase();
    }

    /// <summary>
    /// No explicit values: Failure is 0, Success 1, Cancelled 2, InvalidProduct 3, so inserting or
    /// reordering members renumbers them.
    /// </summary>
    public enum PurchaseResolutionType {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}
