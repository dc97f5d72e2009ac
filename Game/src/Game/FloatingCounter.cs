/*
 * Bobs the object up and down each frame by moving it a sine-shaped amount along its local Y axis.
 */
using UnityEngine;

namespace Game
{
	public class FloatingCounter : MonoBehaviour
	{
		const float SPEED = 1.5f;
		const float AMPLITUDE = 0.1f;

		private float m_value;

		void Update()
		{
			m_value = AMPLITUDE * Mathf.Sin(Time.time * SPEED);
			transform.Translate(0, m_value, 0);
        }
	}
}
