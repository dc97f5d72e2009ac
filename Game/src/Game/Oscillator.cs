/*
 * Moves the object around a circle about its parent's origin, using Counter as the angle in
 * radians and advancing it by m_speed per second in Update.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Game{
	public class Oscillator : MonoBehaviour {

		public float Counter;
		float m_width;
		float m_height;
		float m_speed = 2.0f;
		const float PROGRESS_TIME = 0.5f;

		public void SetCounter(float val){
			if(Counter > 0){
				StartCoroutine(UpdateCounterProgressively(val));
			}else{
				Counter = val;
			}
		}

		public void SetDistance(int count){
			// The radius grows with the fourth root of count; a count of 16 gives twice the base
			// distance.
			m_width    = Common.MultiResolution.MultiResolutionConstants.OscillatorBaseDistance * Mathf.Pow(count, 0.25f);
			m_height   = m_width;
		}

		void Update(){
			Counter += Time.deltaTime * m_speed;

			transform.localPosition = new Vector3(-Mathf.Cos(Counter) * m_width, Mathf.Sin(Counter) * m_height, 0.0f);
		}

		IEnumerator UpdateCounterProgressively(float newValue){
			float startval = Counter;
			float val = 0f;
			// Pushes the target ahead by the 1 radian (2 × 0.5) that Update would have added
			// during the tween, so SetCounter(3) eases to 4.
			newValue += m_speed * PROGRESS_TIME;
			float startTime = Time.time;
			while(Time.time - startTime <= PROGRESS_TIME){
				val = (Time.time - startTime) / PROGRESS_TIME;
				Counter = Mathf.Lerp(startval, newValue, val);

				yield return null;
			}

			Counter = newValue;
		}
	}
}
