/*
 * On pointer down, passes the id given to SetMessage to GameEventManager.DispatchTutorialMessage;
 * before SetMessage it passes null.
 */
using Game.GameCommon;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game {
	public class CardClickInfo : MonoBehaviour, IPointerDownHandler {
		private string m_msgId;

		public void SetMessage(string id) {
			m_msgId = id;
		}

		public void OnPointerDown(PointerEventData eventData) {
			GameEventManager.DispatchTutorialMessage(m_msgId);
		}
	}
}
