/*
 * Keeps a static registry of glow overlays and the objects they highlight. Spawn either expands a
 * hand into one CardSlot glow per card, or calls CreateGlower. CreateGlower instantiates a prefab
 * shaped for the type, places it beside or inside the target and adjusts the target's raycasting
 * and dragging. It then attaches a ClickableGlow to the target, configures the glow's Glowable and
 * records the glow→target pair. TreasureCard pairs go in a separate dictionary, so ClearGlowers
 * and IsSomethingGlowing ignore them, and only ClearTreasureGlowers removes them. The clear
 * methods undo the target changes, remove the ClickableGlow and destroy the glow object.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ResourceManagement;

namespace Game
{
	public static class Glower
	{
		/// <summary>
		/// The key is the spawned glow object. The value is the highlighted object that received
		/// the ClickableGlow.
		/// </summary>
		private static Dictionary<GameObject, GameObject> m_Glowers = new Dictionary<GameObject, GameObject>();
		private static Dictionary<GameObject, GameObject> m_treasureGlowers = new Dictionary<GameObject, GameObject>();

        /// <summary>
        /// Only forgets the entries. It destroys no glow objects and restores no target settings.
        /// </summary>
        public static void Reset()
		{
			m_Glowers.Clear();
			m_treasureGlowers.Clear();
		}

		public static GameObject Spawn(Transform related, GlowerType glowType, ClickableGlowType clickType = ClickableGlowType.None, object additionalProperty = null, Action callback = null)
		{
			if(glowType == GlowerType.Hand)
			{
				// The per-card glows created here are registered in m_Glowers, so ClearGlowers
				// removes them even though this call returns null.
				SpawnGlowingHand(related, clickType);
				return null;
			}
			else
			{
				return CreateGlower(related, glowType, clickType, additionalProperty, callback);
			}
		}

		public static void ClearGlowers()
		{
			foreach(KeyValuePair<GameObject, GameObject> glower in m_Glowers)
			{
				// ClearGlower does not change the dictionary, so enumerating it here is allowed.
				// The entries are dropped all at once afterwards.
				ClearGlower(glower);
			}

			m_Glowers.Clear();
		}

		public static void ClearSpecificGlower(GameObject glowerKey)
		{
			if ( m_Glowers.ContainsKey(glowerKey) )
			{
				// The pair is copied before the key is removed, and the cleanup then runs on that
				// copy.
				KeyValuePair<GameObject,GameObject> glower = new KeyValuePair<GameObject, GameObject>(glowerKey, m_Glowers[glowerKey]);
				m_Glowers.Remove(glowerKey);
				ClearGlower(glower);
			}
		}

		private static void ClearGlower(KeyValuePair<GameObject, GameObject> glower)
		{
			if (glower.Value != null)
			{
				if (glower.Value.GetComponent<CanvasGroup>() != null)
				{
					// A CardKeepRaycast target stays clickable after its glow goes away. If the
					// glow object is already gone, blocking is turned off anyway. Glowable is read
					// here, before the key is destroyed below.
					if (glower.Key == null || glower.Key.GetComponent<Glowable>().GlowerType != GlowerType.CardKeepRaycast)
					{
						glower.Value.GetComponent<CanvasGroup>().blocksRaycasts = false;
					}
						
					// A DenizenMirror target loses its CanvasGroup entirely, not just its raycast
					// blocking.
					if (glower.Key != null && glower.Key.GetComponent<Glowable>().GlowerType == GlowerType.DenizenMirror &&
					    glower.Value.GetComponent<CanvasGroup>() != null)
						UnityEngine.Object.DestroyImmediate(glower.Value.GetComponent<CanvasGroup>());

					if (glower.Value.GetComponent<HandDraggable>() != null)
						glower.Value.GetComponent<HandDraggable>().enabled = true;
				}

				// Each Spawn adds a new ClickableGlow. This removes one per cleared glow, so
				// targets glowed twice lose one component each time.
				UnityEngine.Object.DestroyImmediate(glower.Value.GetComponent<ClickableGlow>());
			}

			if (glower.Key != null)
				UnityEngine.Object.DestroyImmediate(glower.Key);
		}

		public static void ClearTreasureGlowers()
		{
			// Does the same cleanup as ClearGlower, without the DenizenMirror CanvasGroup removal.
			foreach(KeyValuePair<GameObject, GameObject> glower in m_treasureGlowers)
			{
				if (glower.Value != null)
				{
					if (glower.Value.GetComponent<CanvasGroup>() != null)
					{
						if (glower.Key == null || glower.Key.GetComponent<Glowable>().GlowerType != GlowerType.CardKeepRaycast)
						{
							glower.Value.GetComponent<CanvasGroup>().blocksRaycasts = false;
						}
							
						if (glower.Value.GetComponent<HandDraggable>() != null)
							glower.Value.GetComponent<HandDraggable>().enabled = true;
					}

					UnityEngine.Object.DestroyImmediate(glower.Value.GetComponent<ClickableGlow>());
				}

				if (glower.Key != null)
					UnityEngine.Object.DestroyImmediate(glower.Key);
			}
			
			m_treasureGlowers.Clear();
		}

		public static bool IsSomethingGlowing()
		{
			// Counts only non-treasure glows.
			return m_Glowers.Count > 0;
		}

		private static void SpawnGlowingHand(Transform related, ClickableGlowType clickType)
		{
			HandSlots hand = related.GetComponent<HandSlots>();
			
			// Only Standard slots that hold a card with a CardIdentity get a glow. Empty slots are
			// skipped.
			List<Transform> slots = hand.GetSlotTransforms(HandSlots.SlotType.Standard);
			for(int i = 0; i < slots.Count; i++)
			{
				if(slots[i].transform.childCount > 0)
				{
					CardIdentity cardIdentity = slots[i].GetComponentInChildren<CardIdentity>();

					if(cardIdentity != null)
					{
						Spawn(cardIdentity.transform, GlowerType.CardSlot, clickType);
					}
				}
			}
		}

		private static GameObject InstantiateForShape(GlowerType glowType)
		{
			switch(glowType)
			{
			case GlowerType.Door:
				return UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DoorShapedGlower"));
			
			case GlowerType.Discard:
			case GlowerType.Limbo:
			case GlowerType.NightmareButton:
				return UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("RoundGlower"));

			default:
				return UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("RectangleGlower"));
			}
		}

		private static GameObject CreateGlower(Transform related, GlowerType glowType, ClickableGlowType clickType, object additionalProperty = null, Action callback = null)
		{
			GameObject glower = InstantiateForShape(glowType);

			glower.name = string.Format("{0}Glower", related.name);
			Transform glowerTransform = glower.transform;

			CanvasRenderer glowerCanvasRenderer = glower.GetComponent<CanvasRenderer>();
			// Starts invisible until the Glowable's first Update sets its alpha.
			glowerCanvasRenderer.SetAlpha(0f);

			RectTransform glowerRectTransform = glower.GetComponent<RectTransform>();
			
			GameObject clickableGlow = null;
			
			glowerRectTransform.anchorMin = new Vector2(0.5f, 0.5f);
			glowerRectTransform.anchorMax = new Vector2(0.5f, 0.5f);
			// Placed under the target's parent at sibling index 0, so the UI draws it behind its
			// siblings. Size and local position are copied, which works because both objects share
			// the parent.
			glowerTransform.SetParent(related.parent);
			glowerTransform.SetSiblingIndex(0);
			glowerRectTransform.sizeDelta = related.GetComponent<RectTransform>().rect.size;
			glowerTransform.localPosition = related.localPosition;

			switch(glowType)
			{
			// Card and CardSlot need a CanvasGroup and a HandDraggable on the target. Dragging
			// stays off while glowing and is turned back on by the clear methods.
			case GlowerType.Card:
				clickableGlow = related.gameObject;
				clickableGlow.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				clickableGlow.GetComponent<HandDraggable>().enabled = false;
				break;

			case GlowerType.DenizenArchitectLabyrinth:
				clickableGlow = related.gameObject;
				if (clickableGlow.GetComponent<CanvasGroup>() != null)
					clickableGlow.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				if (clickableGlow.GetComponent<HandDraggable>() != null)
					clickableGlow.GetComponent<HandDraggable>().enabled = false;

				glower.GetComponent<Image>().color = Color.white;
				break;

			case GlowerType.CardSlot:
				clickableGlow = related.gameObject;
				
				clickableGlow.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				clickableGlow.GetComponent<HandDraggable>().enabled = false;
				break;

			case GlowerType.Labyrinth:
				// Stretch anchors with zero offsets make the glow fill its parent exactly.
				glowerRectTransform.anchorMin = new Vector2(0f, 0f);
				glowerRectTransform.anchorMax = new Vector2(1f, 1f);
				glowerRectTransform.offsetMin = new Vector2(0f, 0f);
				glowerRectTransform.offsetMax = new Vector2(0f, 0f);
				clickableGlow = related.gameObject;
				clickableGlow.GetComponent<Image>().raycastTarget = true;
				break;

			case GlowerType.AllDoors:
				// For AllDoors, the glow is placed inside the target instead of beside it.
				glowerTransform.SetParent(related);
				glowerTransform.SetSiblingIndex(0);
				glowerRectTransform.anchorMin = new Vector2(0f, 0f);
				glowerRectTransform.anchorMax = new Vector2(1f, 1f);
				glowerRectTransform.offsetMin = new Vector2(0f, 0f);
				glowerRectTransform.offsetMax = new Vector2(0f, 0f);
				clickableGlow = related.gameObject;;
				break;

			case GlowerType.Limbo:
				// Moved under the grandparent, then shifted by a fixed world-space offset after
				// reparenting.
				glowerTransform.SetParent(related.parent.parent);
				glowerTransform.SetSiblingIndex(2);
				glower.GetComponent<Image>().preserveAspect = true; 
				glower.GetComponent<Image>().raycastTarget = false;
				glowerTransform.position += new Vector3(2f,-10f,0f);
				clickableGlow = related.gameObject;
				break;

			case GlowerType.Discard:
				glowerTransform.SetParent(related.parent.parent);
				glowerTransform.SetSiblingIndex(2);
				glower.GetComponent<Image>().preserveAspect = true; 
				glower.GetComponent<Image>().raycastTarget = false;
				glowerTransform.position += new Vector3(-4f,22f,0f);
				clickableGlow = related.gameObject;
				break;

			case GlowerType.NightmareButton:
				glowerTransform.SetParent(related);
				glower.GetComponent<Image>().preserveAspect = true; 
				glower.GetComponent<Image>().raycastTarget = false;
				clickableGlow = related.gameObject;
				break;

			case GlowerType.NightmareCounter:
				glowerTransform.SetParent(related);
				glower.GetComponent<Image>().preserveAspect = true; 
				glower.GetComponent<Image>().raycastTarget = false;
				// The anchors are centred, so rect.width equals the sizeDelta width. For a target
				// 100 wide, the glow is 100×100 at local (-40,-20,0).
				glowerRectTransform.sizeDelta = new Vector2(related.GetComponent<RectTransform>().rect.width, related.GetComponent<RectTransform>().rect.width);
				glowerTransform.localPosition = new Vector3(-glowerRectTransform.rect.width/2f+10f,-20f,0f);
				clickableGlow = related.gameObject;
				break;

			case GlowerType.Deck:
				glowerTransform.SetSiblingIndex(2);
				clickableGlow = related.gameObject;
				clickableGlow.GetComponent<Image>().raycastTarget = true;
				break;

			case GlowerType.Denizen:
				clickableGlow = related.gameObject;
				glowerTransform.SetAsFirstSibling();
				break;

			case GlowerType.DenizenHammerBird:
				clickableGlow = related.gameObject;
				// Drawn last, in front of its siblings rather than behind.
				glowerTransform.SetAsLastSibling();
				clickableGlow.GetComponent<CanvasGroup>().blocksRaycasts = true;

				break;

			case GlowerType.HuntedNightmare:
				clickableGlow = related.gameObject;
				
				clickableGlow.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				glower.GetComponent<Image>().color = Color.red;
				break;

			case GlowerType.DenizenMirror:
            case GlowerType.DenizenChromaticChaos:
                clickableGlow = related.gameObject;
				glowerTransform.SetAsFirstSibling();

				if (clickableGlow.GetComponent<CanvasGroup>() != null)
					clickableGlow.GetComponent<CanvasGroup>().blocksRaycasts = true;
				break;

			case GlowerType.CyclobotDiscard:
				glowerTransform.SetParent(related);
				glowerTransform.GetComponent<RectTransform>().sizeDelta = related.GetComponent<RectTransform>().sizeDelta;
				clickableGlow = related.gameObject;
				clickableGlow.GetComponent<Image>().raycastTarget = true;
				break;

			case GlowerType.TreasureCard:
				glowerTransform.SetParent(related);
				glowerTransform.GetComponent<RectTransform>().sizeDelta = related.GetComponent<RectTransform>().sizeDelta;
				glowerTransform.SetSiblingIndex(0);
				clickableGlow = related.gameObject;
				
				glower.GetComponent<Image>().color = Color.cyan;
				break;

			// Every other type needs an Image component on the target.
			default:
				clickableGlow = related.gameObject;
				clickableGlow.GetComponent<Image>().raycastTarget = true;
				break;
			}

			if(glowType == GlowerType.CardSlot)
			{
				// CardSlot is not reparented, so zero local position and angles centre it on the
				// target's parent (the hand slot). All other types copy the target's world
				// rotation.
				glowerTransform.localPosition = Vector3.zero;
				glowerTransform.localEulerAngles = Vector3.zero;
			}
			else
			{
				glowerTransform.rotation = related.rotation;
			}




			#region Script Adder
			
			ClickableGlow clickableGlowScript = clickableGlow.AddComponent<ClickableGlow>();
			clickableGlowScript.ClickType = clickType;

			clickableGlowScript.AdditionalProperty = additionalProperty;
			clickableGlowScript.Callback = callback;
			
			// Must run after parenting, because the Deck case looks up "UnderDeck" under the
			// glow's parent.
			glower.GetComponent<Glowable>().SetGlowerType(glowType, related);

			#endregion

			// Each key is a freshly instantiated object, so Add does not collide.
			if (glowType != GlowerType.TreasureCard)
				m_Glowers.Add(glower, clickableGlow);
			else
				m_treasureGlowers.Add(glower, clickableGlow);
				
			return glower;
		}
	}
}
