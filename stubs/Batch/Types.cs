// Stand-in for the Batch SDK data types (Config, Offer, Feature, Resource, CodeErrorInfo): plain holders a test can build.
using System.Collections.Generic;

namespace Batch {
	public class Config {
		public string IOSAPIKey;
		public string AndroidAPIKey;
	}

	public class Offer {
		public List<Feature> Features { get; set; } = new List<Feature>();
		public List<Resource> Resources { get; set; } = new List<Resource>();
	}

	public class Feature {
		public string Reference { get; set; }
		public string Value { get; set; }
	}

	public class Resource {
		public string Reference { get; set; }
		public int Quantity { get; set; }
	}

	public class CodeErrorInfo {
	}
}
