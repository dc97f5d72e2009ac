/*
 * Pulses the first child's CanvasRenderer between white and a warning tint, fading one way every
 * 1.25 seconds and then reversing, and leaves everything alone while no child has a
 * CanvasRenderer.
 */
using UnityEngine;

namespace Game{
	public class ProphecyDiscardSlot : MonoBehaviour {
		[SerializeField] Color DISCARD_WARNING_COLOR = new Color(0.9f, 0.6f, 0.6f, 0.8f);
		readonly Color NORMAL_CARD_COLOR  = Color.white;
		const float COLOR_ALTERNANCE_TIME = 1.25f;
		
		bool m_warning = true;
		float m_lerpingTime;
		Transform m_transform;
		CanvasRenderer m_childCanvasRenderer;

		void Start () {
			m_transform = transform;
			m_childCanvasRenderer = null;
		}

		void Update () {
			if(!hasChild()){
				m_childCanvasRenderer = null;
				return;
			}

			// The renderer is re-fetched whenever the first child changes, so a card moved into
			// the slot picks up the pulse.
			if(m_childCanvasRenderer != m_transform.GetChild(0).GetComponent<CanvasRenderer>()){
				m_childCanvasRenderer = m_transform.GetChild(0).GetComponent<CanvasRenderer>();
			}
			
			m_lerpingTime += Time.deltaTime / COLOR_ALTERNANCE_TIME;
			if(m_warning){
				m_childCanvasRenderer.SetColor(Color.Lerp(NORMAL_CARD_COLOR, DISCARD_WARNING_COLOR, m_lerpingTime));
			}else{
				m_childCanvasRenderer.SetColor(Color.Lerp(DISCARD_WARNING_COLOR, NORMAL_CARD_COLOR, m_lerpingTime));
			}
			// The timer resets to 0, and the direction flips; the first fade goes from white to
			// warning because m_warning starts true.
			if(m_lerpingTime >= 1){
				m_lerpingTime = 0;
				m_warning = !m_warning;
			}
		}

		bool hasChild(){
			return m_transform.childCount > 0 && m_transform.GetChild(0).GetComponent<CanvasRenderer>();
		}
	}
}
