// Stand-in for Batch.BatchPlugin (Batch SDK, offers server): there is no server, so no offer arrives unless a test hands one in.
using UnityEngine;

namespace Batch {
	public class BatchPlugin : MonoBehaviour {
		// A property, so each copy of the component has its own module and handlers are not
		// shared with the template it was copied from.
		public UnlockModule Unlock { get; private set; } = new UnlockModule();

		// The config given to StartPlugin, for tests to read.
		internal Config StartedWith;

		public void StartPlugin(Config config){
			StartedWith = config;
			Engine.Write("BatchPlugin.StartPlugin (no offers server)");
		}
	}

	public class UnlockModule {
		public event RedeemAutomaticOfferHandler RedeemAutomaticOffer;

		// For tests: delivers an offer as the server would, to the RedeemAutomaticOffer handlers.
		internal void DeliverOfferForTest(Offer offer){
			Engine.Write("BatchPlugin.Unlock: offer delivered");
			if(RedeemAutomaticOffer != null){
				RedeemAutomaticOffer(offer);
			}
		}
	}
}
