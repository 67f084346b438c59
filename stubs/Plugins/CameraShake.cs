// Stands in for Thinksquirrel's CameraShake: Shake offsets its transform by a fading random amount for a moment,
// then takes the offset back off (other movement meanwhile is kept).
using System.Collections;
using UnityEngine;

namespace Thinksquirrel.Utilities {
	public class CameraShake : MonoBehaviour {
		public float distance = 0.2f;
		public float duration = 0.5f;
		public int shakeCount;

		public bool isShaking { get { return shakeCount > 0; } }

		public void Shake() { StartCoroutine(DoShake()); }

		IEnumerator DoShake() {
			shakeCount++;
			Vector3 offset = Vector3.zero;
			for (float t = 0f; t < duration; t += Time.deltaTime) {
				float d = distance * (1f - t / duration);
				Vector3 next = new Vector3(Random.Range(-d, d), Random.Range(-d, d), Random.Range(-d, d));
				transform.localPosition += next - offset;
				offset = next;
				yield return null;
			}
			transform.localPosition -= offset;
			shakeCount--;
		}
	}
}
