// Stand-in for UnityEngine.Time, Screen, Input and Application (Unity engine): game time and the host's pointer.
namespace UnityEngine {
	public static class Time {
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float fixedDeltaTime { get; set; } = Engine.FrameTime;
		public static float timeScale { get; set; } = 1f;

		internal static void beginFrame(float dt){
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			unscaledTime += dt;
		}

		internal static void reset(){
			time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
			fixedDeltaTime = Engine.FrameTime;
			timeScale = 1f;
		}
	}

	public enum ScreenOrientation { LandscapeLeft = 3, AutoRotation = 5 }

	public static class Screen {
		public static int width {
			// Fixed at 1280 by 720, unlike Unity, which gives the real screen size.
			get { return 1280; }
		}

		public static int height {
			get { return 720; }
		}

		public static ScreenOrientation orientation { get; set; }
	}

	public enum KeyCode { Space = 32 }

	public static class Input {
		private static bool held, wasHeld, down, up;

		public static Vector3 mousePosition { get; internal set; }

		internal static void SetPointer(Vector3 screenPosition, bool pressed){
			mousePosition = screenPosition;
			held = pressed;
		}

		internal static void beginFrame(){
			down = held && !wasHeld;
			up = !held && wasHeld;
			wasHeld = held;
		}

		internal static void reset(){
			held = wasHeld = down = up = false;
			mousePosition = Vector3.zero;
		}

		public static bool GetMouseButton(int button){
			return button == 0 && held;
		}

		public static bool GetMouseButtonDown(int button){
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button){
			return button == 0 && up;
		}

		public static bool GetKeyDown(KeyCode key){
			// Always false, unlike Unity, which reports a key pressed this frame.
			return false;
		}
	}

	public enum RuntimePlatform { OSXPlayer = 1, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application {
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.LinuxPlayer;

		public static void OpenURL(string url){
			// Only logs the URL; Unity opens it.
			Engine.Write("OpenURL " + url);
		}
	}
}
