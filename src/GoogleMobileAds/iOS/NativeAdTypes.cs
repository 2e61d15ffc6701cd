/*
 * Three flags, one per native ad kind; as struct fields all start false.
 */
namespace GoogleMobileAds.iOS {
    public struct NativeAdTypes {
        public bool CustomTemplateAd;
        public bool AppInstallAd;
        public bool ContentAd;
    }
}
