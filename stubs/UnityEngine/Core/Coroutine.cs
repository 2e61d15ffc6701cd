// Stand-in for UnityEngine.Coroutine and the yield instructions (Unity engine), run by Engine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Plain data holders that Engine steps; each Coroutine keeps its nested yielded routines on
	/// its stack.
	/// </summary>
	public class YieldInstruction {
	}

	public class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waiting;
		internal bool fresh;
		internal bool done;
	}

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		internal float until;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public class WaitForSecondsRealtime : YieldInstruction {
		internal float seconds;
		internal float until;

		public WaitForSecondsRealtime(float time){
			seconds = time;
		}
	}

	public class WaitForFixedUpdate : YieldInstruction {
	}

	public class WaitForEndOfFrame : YieldInstruction {
	}
}
