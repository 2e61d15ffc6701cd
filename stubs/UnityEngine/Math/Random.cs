// Stand-in for UnityEngine.Random (Unity engine): a fixed-seed generator, so runs repeat; Engine.Reset reseeds it.
namespace UnityEngine {
	public static class Random {
		private const int Seed = 12345;
		private static System.Random rng = newGenerator();

		private static System.Random newGenerator(){
			Engine.OnReset(() => rng = new System.Random(Seed));
			return new System.Random(Seed);
		}

		public static float value {
			get { return (float)rng.NextDouble(); }
		}

		// Both ends may come out.
		public static float Range(float min, float max){
			return min + (float)rng.NextDouble() * (max - min);
		}

		// max is left out; an empty range gives min.
		public static int Range(int min, int max){
			return max <= min ? min : rng.Next(min, max);
		}
	}
}
