/*
 * Starts the Batch plugin when ClassFlags.IsLoadBatch is set and the story flag in PlayerPrefs is
 * not 1. It subscribes to automatic offer redemption before starting. A redeemed offer can turn
 * off ads through a PlayerPrefs flag, add coins, and set IsShowMessageFromBatch for other code to
 * read. Debug lines go to a text field shown only when ClassFlags.IsShowDebug is on.
 */
using UnityEngine;

public class ClassBatch : MonoBehaviour
{
	public Batch.BatchPlugin BatchPlugin;

	public UnityEngine.UI.Text textDebug;

	/// <summary>
	/// Static copy of the debug text so the static handler can write to it; it stays null if Start
	/// returned early, hence the null checks.
	/// </summary>
	public static UnityEngine.UI.Text TextDebug;

	public static string IS_NO_ADS_From_Batch = "IS_NO_ADS_From_Batch";

	public static bool IsShowMessageFromBatch = false;

	public static bool IsStartLoaded;

	void Start () {
		if( !ClassFlags.IsLoadBatch ) return ;
		textDebug.gameObject.SetActive( ClassFlags.IsShowDebug );
		TextDebug = textDebug;
		
		textDebug.text += "\nClassBatch Start";
		
		bool isLogin = PlayerPrefs.GetInt(ClassIconLevel.IsStoryWas) == 1;
		if( !isLogin ) {
			//подписываем эвент
			BatchPlugin.Unlock.RedeemAutomaticOffer += BatchRedeemAutomaticOffer;
			
			Batch.Config config = new Batch.Config();
	        config.IOSAPIKey = "";
	        config.AndroidAPIKey = "";
			BatchPlugin.StartPlugin(config);
				      
			IsStartLoaded = true;
			
			textDebug.text += "\nClassBatch Loaded: BatchPlugin=" + BatchPlugin;
		}
	}
	
	void Awake () {
	}
	
	//	Подписка на эвент RedeemAutomaticOffer
	static void BatchRedeemAutomaticOffer(Batch.Offer offer) {
		
		if( TextDebug != null ) {
			TextDebug.text += "\n\n!!!! BatchRedeemAutomaticOffer !!!!";
		}
		
		foreach (Batch.Feature feature in offer.Features)
		{
			string reference = feature.Reference;
			string value = feature.Value;
			
			// Only the NO_ADS feature reference is acted on; other features are ignored.
			if( reference == "NO_ADS" ) {
				PlayerPrefs.SetInt(IS_NO_ADS_From_Batch, 1);
				if( TextDebug != null ) {
					TextDebug.text += "\nBatchRedeem NO_ADS-OK";
				}
			}
		}
		// Each resource in the offer adds its quantity as coins, whatever its reference.
		foreach (Batch.Resource resource in offer.Resources)
		{
			string reference = resource.Reference;
			int quanty = resource.Quantity;
			
			if( TextDebug != null ) {
				TextDebug.text += "\nBatchRedeem resource.Quantity addCoins=" + quanty;
			}
			//доюавляем монет
			ClassCoins.Instance.addCoins(quanty);
		}


		if( TextDebug != null ) {
			TextDebug.text += "\nBatchRedeemAutomaticOffer GREAT! IsShowMessageFromBatch=true";
		}

		ClassBatch.IsShowMessageFromBatch = true;
	}
}
