/*
 * Drives a pulsing glow overlay that grows and shrinks between a smaller and a larger scale while
 * its alpha moves between 0.5 and 0.8, switching direction every 0.7 seconds. SetGlowerType picks
 * the two scale bounds for each glow type and stores the target transform. Update multiplies those
 * bounds by the target's local scale and, for two of the types, also copies the target's position
 * and rotation. SetGlowerType relies on Awake having already cached m_transform, because the Deck
 * case reads its parent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Game
{
	public class Glowable : MonoBehaviour 
	{
		private const float SMALLEST_TRANSPARENCY = 0.5f;
		private const float BIGGEST_TRANSPARENCY = 0.8f;
		/// <summary>
		/// Length in seconds of one half-cycle: m_lerpingTime goes from 0 to 1 over this time
		/// before the direction flips.
		/// </summary>
		private const float GLOWING_ALTERNANCE_TIME = 0.7f;

		private Transform m_transform;
		private Transform m_related;
		private CanvasRenderer m_canvasRenderer;
		private GlowerType m_glowerType;

		/// <summary>
		/// Filled only by SetGlowerType. Before that they are zero vectors, so Update would scale
		/// the glow down to nothing.
		/// </summary>
		private Vector3 m_smallestGlow;
		private Vector3 m_largestGlow;

		/// <summary>
		/// Progress through the current half-cycle. It can pass 1 on the frame it wraps, but Lerp
		/// clamps t, so the end value is shown.
		/// </summary>
		private float m_lerpingTime = 0f;
		private bool m_bigger = false;
        public GlowerType GlowerType {get {return m_glowerType;}}


		private void Awake()
		{
			m_transform = transform;
			m_canvasRenderer = GetComponent<CanvasRenderer>();
		}

		private void Update()
		{
			// At 60 fps, deltaTime is about 0.0167, and 0.0167 / 0.7 is about 0.024 per frame, so
			// a half-cycle lasts about 42 frames.
			m_lerpingTime += Time.deltaTime / GLOWING_ALTERNANCE_TIME;
			
			Vector3 smallest = m_smallestGlow;
			Vector3 largest = m_largestGlow;

			if (m_related != null)
			{
				// The bounds are relative to the target's scale, and z is forced to 1. For
				// example, bounds (1.19,1.10) on a target scaled (2,2) become (2.38,2.20,1).
				smallest = new Vector3(smallest.x*m_related.localScale.x,smallest.y*m_related.localScale.y,1f);
				largest = new Vector3(largest.x*m_related.localScale.x,largest.y*m_related.localScale.y,1f);
				if (m_glowerType == GlowerType.HuntedNightmare || m_glowerType == GlowerType.TreasureCard) 
					FollowRelated();
			}

			// While growing, scale and alpha rise together. While shrinking, both fall.
			if (m_bigger)
			{
				m_transform.localScale = Vector3.Lerp(smallest,largest,m_lerpingTime);
				m_canvasRenderer.SetAlpha(Mathf.Lerp(SMALLEST_TRANSPARENCY, BIGGEST_TRANSPARENCY, m_lerpingTime));
			}
			else
			{
				m_transform.localScale = Vector3.Lerp(largest,smallest,m_lerpingTime);
				m_canvasRenderer.SetAlpha(Mathf.Lerp(BIGGEST_TRANSPARENCY, SMALLEST_TRANSPARENCY, m_lerpingTime));
			}

			if (m_lerpingTime >= 1f)
			{
				// Resetting to 0 instead of subtracting 1 drops the overshoot, so each half-cycle
				// starts exactly at its bound.
				m_lerpingTime = 0f;
				m_bigger = !m_bigger;
			}

		}

		private void FollowRelated()
		{
			transform.position = m_related.position;
			transform.eulerAngles = m_related.eulerAngles;
		}

		public void SetGlowerType(GlowerType glowType, Transform related)
		{
			m_related = related;
			m_glowerType = glowType;

			switch(glowType)
			{
			case GlowerType.Deck:
                // Each child missing from the parent's "UnderDeck" (out of 5) narrows the glow's
                // width by 2.5%. With 3 children, 2 are missing, so the multiplier is 0.95. The
                // Vector2 results convert with z set to 0.
                int missingUnderDeckCards = 5- m_transform.parent.Find("UnderDeck").childCount;
                float multiplier = 1f - 0.025f * missingUnderDeckCards;

                m_smallestGlow = Vector2.Scale(Common.MultiResolution.MultiResolutionConstants.SmallestDeckGlower, new Vector2(multiplier, 1f));
                m_largestGlow = Vector2.Scale(Common.MultiResolution.MultiResolutionConstants.LargestDeckGlower, new Vector2(multiplier, 1f));
                break;

			case GlowerType.Card:
			case GlowerType.CardSlot:
			case GlowerType.Denizen:
			case GlowerType.DenizenMirror:
			case GlowerType.HuntedNightmare:
			case GlowerType.TreasureCard:
            case GlowerType.DenizenChromaticChaos:
				m_smallestGlow = new Vector2(1.19f,1.10f);
				m_largestGlow = new Vector2(1.26f,1.15f);
				break;

			case GlowerType.DenizenHammerBird:
			case GlowerType.DenizenArchitectLabyrinth:
				m_smallestGlow = new Vector2(1.33f,1.20f);
				m_largestGlow = new Vector2(1.40f,1.25f);
				break;

			case GlowerType.Labyrinth:
				m_smallestGlow = new Vector2(1f,1.02f);
				m_largestGlow = new Vector2(1.03f,1.08f);
				break;
			
			case GlowerType.Discard:
				m_smallestGlow = new Vector2(1.30f,1.35f);
				m_largestGlow = new Vector2(1.62f,1.70f);
				break;

			case GlowerType.Limbo:
				m_smallestGlow = new Vector2(2.7f,2.7f);
				m_largestGlow = new Vector2(2.9f,2.9f);
				break;

			case GlowerType.NightmareButton:
				m_smallestGlow = new Vector2(1.35f,1.35f);
				m_largestGlow = new Vector2(1.55f,1.55f);
				break;

			case GlowerType.NightmareCounter:
				m_smallestGlow = new Vector2(0.9f,0.9f);
				m_largestGlow = new Vector2(1.2f,1.2f);
				break;

			case GlowerType.Door:
				m_smallestGlow = new Vector2(1.16f,1.13f);
				m_largestGlow = new Vector2(1.24f,1.20f);
				break;

			// Glow types not listed here, such as AllDoors, CyclobotDiscard and CardKeepRaycast,
			// use these bounds.
			default:
				m_smallestGlow = new Vector2(1.08f,1.08f);
				m_largestGlow = new Vector2(1.15f,1.15f);
				break;
			}
		}
	}
}
