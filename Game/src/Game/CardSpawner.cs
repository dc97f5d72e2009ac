/*
 * Instantiates a card prefab whose name is built from a CardId, parents it, sizes it to the large
 * card size and tags it with a CardIdentity. The Card overload also initializes a CrossroadMorph
 * when the prefab has one. SpawnFromDiscard additionally starts the card's HandDraggable with a
 * null argument.
 */
using Common.MultiResolution;
using Game.GameCommon;
using UnityEngine;
using UnityEngine.UI;
using Logic;
using ResourceManagement;

namespace Game {
	public static class CardSpawner {
		//Gets card data, spawns card
		public static Transform Spawn(Card card, Transform parent) {
			Transform cardTransform = Spawn(card.ID, parent);
			CrossroadMorph cM = cardTransform.GetComponent<CrossroadMorph>();
			if (cM != null) {
				cM.Init(card);
			}

			return cardTransform;
		}

		public static Transform Spawn(CardId cardId, Transform parent) {
			string resourceName = GetPrefabName(cardId);
			GameObject cardGameObject = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName(resourceName));
			cardGameObject.name = resourceName;
			cardGameObject.transform.SetParent(parent);
			cardGameObject.transform.localPosition = new Vector2(0f, 0f);
			// The card copies its parent's local scale rather than using a unit scale.
			cardGameObject.transform.localScale = cardGameObject.transform.parent.localScale;

			cardGameObject.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.LargeCardSize;
			cardGameObject.GetComponent<LayoutElement>().preferredWidth = MultiResolutionConstants.LargeCardSize.x;
			cardGameObject.GetComponent<LayoutElement>().preferredHeight = MultiResolutionConstants.LargeCardSize.y;
			CardIdentity identity = cardGameObject.AddComponent<CardIdentity>();
			identity.Identity = cardId;
			HandDraggable draggable = cardGameObject.GetComponent<HandDraggable>();
			if (draggable != null) {
				// Draggable cards stop blocking raycasts; this expects a CanvasGroup wherever
				// there is a HandDraggable.
				cardGameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
			}

			return cardGameObject.transform;
		}

		public static Transform SpawnFromDiscard(CardId cardId, Transform parent, Transform targetParent) {
			Transform instanceTransform = Spawn(cardId, parent);
			// The spawned prefab must have a HandDraggable, or this call throws.
			instanceTransform.GetComponent<HandDraggable>().CustomStart(null);
			return instanceTransform.transform;

		}

		//Returns a string with the name of the card prefab
		public static string GetPrefabName(CardId specification) {
			// The name is expansion, then color, then type. Vanilla omits the expansion, a None
			// color is omitted, and Crossroads always omits the color. Oniverse omits the color
			// only when the type is None. For example, a Vanilla card with color C and type T is
			// named "CT".
			string prefabName = string.Empty;
			if (specification.Expansion != CardExpansion.Vanilla) {
				prefabName += specification.Expansion.ToString();
			}
			if (specification.Color != CardColor.None && specification.Expansion != CardExpansion.Crossroads) {
				if (specification.Expansion != CardExpansion.Oniverse || specification.Type != CardType.None) {
					prefabName += specification.Color.ToString();
				}
			}
			prefabName += specification.Type.ToString();

			return prefabName;
		}
	}
}
