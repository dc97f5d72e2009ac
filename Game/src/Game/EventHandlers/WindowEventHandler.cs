using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Common;
using Common.Music;
using Common.Sound;
using Common.MultiResolution;
using ResourceManagement;

namespace Game.EventHandlers
{
	/// <summary>
	///  An abstract class that contains useful methods for Window events, such as fading animations or creation of game windows
	///  Other class can inherit from WindowEventHandler class
	/// </summary>
	public abstract class WindowEventHandler : EventHandler
	{
		/// <summary>
		/// Default duration, in seconds, for popup and backdrop fades.
		/// </summary>
		protected const float FADING_ANIMATION_TIME = 0.3f;
		protected const float FADE_IN_VALUE = 1.0f;
		protected const float FADE_OUT_VALUE = 0.0f;
		private const float STARS_ROTATION_TIME = 20.0f;

		/// <summary>
		/// False while a popup fade runs and true once it has finished.
		/// </summary>
		protected bool canClickPopup = false;

		protected Canvas m_canvas;
		protected EventHandler m_subEventHandler;
		
		private Transform m_darkBackground;
		private GameObject m_starsParticles;

		//------------------------------------------------------------------------------
		// PUBLIC METHODS
		//------------------------------------------------------------------------------

		/// <summary>
		///  Constructor
		///  Requires a StartCoroutineDelegate to start coroutines from its parent MonoBehaviour 
		/// </summary>
		public WindowEventHandler(StartCoroutineDelegate startCoroutine)
			: base(startCoroutine)
		{ }

		/// <summary>
		/// A coroutine to show a popup with smooth fade in animation
		/// </summary>
		public IEnumerator ShowPopup(Transform popup, float timeValue = FADING_ANIMATION_TIME)
		{
			// Clicks are blocked for the whole fade and re-enabled only after WindowFading has set
			// the final alpha.
			canClickPopup = false;

			if (popup != null && popup.gameObject != null)
			{
				// The popup is activated before fading so the animation is visible; a popup left
				// inactive would fade unseen.
				popup.gameObject.SetActive(true);
			}

			yield return StartCoroutine( WindowFading(popup, FADE_OUT_VALUE, FADE_IN_VALUE, timeValue) );
			canClickPopup = true;
		}

		/// <summary>
		/// A coroutine to hide a popup with smooth fade out animation
		/// </summary>
		public IEnumerator HidePopup(Transform popup, float timeValue = FADING_ANIMATION_TIME)
		{
			canClickPopup = false;
			yield return StartCoroutine( WindowFading(popup, FADE_IN_VALUE, FADE_OUT_VALUE, timeValue) );
			// Deactivated only after the fade completes, so the fade-out stays visible to the end.
			if (popup != null && popup.gameObject != null)
			{
				popup.gameObject.SetActive(false);
			}
			canClickPopup = true;
		}

		/// <summary>
		/// A coroutine to close (destroy) a popup with smooth fade out animation
		/// /!\ The transform parameter will be destroyed by this method. 
		/// A popup cannot be reused after having being closed. It needs to be re-instantiated from its prefab.
		/// </summary>
		public IEnumerator ClosePopup(Transform popup, float timeValue = FADING_ANIMATION_TIME)
		{
			canClickPopup = false;
			yield return StartCoroutine(WindowFading(popup, FADE_IN_VALUE, FADE_OUT_VALUE, timeValue));
			if (popup != null && popup.gameObject != null)
			{
				// The object is destroyed, so the same Transform cannot be shown again; callers
				// must instantiate a new popup from its prefab.
				UnityEngine.Object.Destroy(popup.gameObject);
			}
			canClickPopup = true;
		}

		/// <summary>
		/// Stretches the backdrop to fill its parent by zeroing its offsets. A negative forceIndex
		/// keeps the default sibling position at the end.
		/// </summary>
		private void CreateDarkBackground(Transform parent, int forceIndex)
		{
			m_darkBackground = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DarkBackground")).transform;
			m_darkBackground.name = "DarkBackground";
			m_darkBackground.SetParent(parent);
			m_darkBackground.localScale = new Vector3(1.0f, 1.0f, 1.0f);

			RectTransform rectT = m_darkBackground.GetComponent<RectTransform>();
			rectT.offsetMax = new Vector2(0, 0);
			rectT.offsetMin = new Vector2(0, 0);

			if (forceIndex >= 0)
				m_darkBackground.SetSiblingIndex(forceIndex);
		}

		/// <summary>
		/// Requires m_darkBackground to exist already, because the particles are parented to it.
		/// The radius comes from the resolution settings.
		/// </summary>
		public void CreateStarsParticles()
		{
			m_starsParticles = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("StarsParticles"));
			m_starsParticles.name = "StarsParticles";
			// Passing false keeps the prefab's local transform rather than preserving its world
			// position.
			m_starsParticles.transform.SetParent(m_darkBackground, false);
			ParticleSystem.ShapeModule sm = m_starsParticles.GetComponent<ParticleSystem>().shape;
			sm.radius = MultiResolutionConstants.StarsParticlesSystemRadius;
			
			StartCoroutine(RotateStarsParticles());
		}
		
		/// <summary>
		/// Turns the particles 90 degrees about z over 20 seconds, then restarts from the new
		/// angle, so they spin without end at about 4.5 degrees per second.
		/// </summary>
		private IEnumerator RotateStarsParticles()
		{
			GameObject stars = m_starsParticles;
			Quaternion startRot = stars.transform.rotation;
			// Built from the z angle only, so any x or y tilt on the particles is dropped on the
			// first frame.
			Quaternion endRot = Quaternion.Euler(0, 0, startRot.eulerAngles.z + 90);

            float startTime = Time.time;
            while (Time.time - startTime <= STARS_ROTATION_TIME)
            {
                float timeValue = (Time.time - startTime) / STARS_ROTATION_TIME;

				stars.transform.rotation = Quaternion.Lerp(startRot, endRot, timeValue);

                yield return null;

				// Particles destroyed or replaced during the frame end this turn and the next ones.
				if (stars == null || stars != m_starsParticles)
					yield break;
            }
			
			// Snaps to the exact end angle so frame timing does not accumulate error across turns.
			stars.transform.rotation = endRot;
			// Each turn starts a new coroutine instead of looping.
			StartCoroutine(RotateStarsParticles());
		}
		
		public IEnumerator ShowDarkbackground(Transform parent, int forceIndex = -1)
		{
			CreateDarkBackground(parent, forceIndex);
			// The backdrop fades only to 0.5 alpha, so the game behind stays half visible.
			yield return StartCoroutine(WindowFading(m_darkBackground, FADE_OUT_VALUE, 0.5f, FADING_ANIMATION_TIME));
		}
		
		public IEnumerator HideDarkbackground(float animTime = FADING_ANIMATION_TIME)
		{
			// This assumes ShowDarkbackground has run; otherwise m_darkBackground is null.
			yield return StartCoroutine(WindowFading(m_darkBackground, 0.5f, FADE_OUT_VALUE, animTime));
			UnityEngine.Object.Destroy(m_darkBackground.gameObject);
		}

		/// <summary>
		/// A coroutine to apply smooth fade animation. 
		/// </summary>
		protected IEnumerator WindowFading(Transform window, float startVal, float endVal, float transitionTime)
		{
			CanvasGroup canvasGroup = window.GetComponent<CanvasGroup>();
			CanvasRenderer canvasRenderer = window.GetComponent<CanvasRenderer>();

			// GetComponentsInChildren includes the window's own components, so its root group and
			// renderer receive the same alpha twice per frame. Both writes use the same value.
			CanvasGroup[] subCanvasGroup = window.GetComponentsInChildren<CanvasGroup>();
			CanvasRenderer[] subCanvasRenderer = window.GetComponentsInChildren<CanvasRenderer>();

			float startTime = Time.time;
			// A transitionTime of zero passes once with 0/0, which yields NaN, and the final
			// assignments below then set endVal.
			while (Time.time - startTime <= transitionTime)
			{
				// This is the elapsed fraction from 0 to 1. For example, 0.15 s into a 0.3 s fade
				// gives 0.5, which is alpha 0.5 for a fade from 0 to 1.
				float timeValue = (Time.time - startTime) / transitionTime;

				if (canvasGroup)
				{
					canvasGroup.alpha = Mathf.Lerp(startVal, endVal, timeValue);
				}

				if (canvasRenderer)
				{
					canvasRenderer.SetAlpha(Mathf.Lerp(startVal, endVal, timeValue));
				}

				foreach (var canvGroup in subCanvasGroup)
				{
					canvGroup.alpha = Mathf.Lerp(startVal, endVal, timeValue);
				}
				foreach (var canvRender in subCanvasRenderer)
				{
					canvRender.SetAlpha(Mathf.Lerp(startVal, endVal, timeValue));
				}
				yield return null;
			}

			// The loop can stop short of 1 on the last frame, so the final alpha is forced to
			// exactly endVal.
			if (canvasGroup)
			{
				canvasGroup.alpha = endVal;
			}
			if (canvasRenderer)
			{
				canvasRenderer.SetAlpha(endVal);
			}
			foreach (var canvGroup in subCanvasGroup)
			{
				canvGroup.alpha = endVal;
			}
			foreach (var canvRender in subCanvasRenderer)
			{
				canvRender.SetAlpha(endVal);
			}
		}

		/// <summary>
		/// Shifts the hand's anchors vertically by value, which is a fraction of the parent's
		/// height, and reads the resulting world position. The hand is then put back and eased
		/// there over the speed-adjusted duration.
		/// </summary>
		protected IEnumerator MoveHandFromWindow(Transform hand, float value, float duration)
		{
			Vector3 startPos = hand.position;

			RectTransform rectT = hand.GetComponent<RectTransform>();
			rectT.anchorMin = rectT.anchorMin + new Vector2(0, value);
			rectT.anchorMax = rectT.anchorMax + new Vector2(0, value);
			rectT.offsetMin = new Vector2(0, 0);
			rectT.offsetMax = new Vector2(0, 0);

			// Setting anchors and offsets moves the hand at once. Its end position is captured
			// here and the start position restored before the animation.
			Vector3 endPos = hand.position;
			hand.position = startPos;


			float timeValue = 0.0f;
			float startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(duration))
			{
				timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(duration);
				// Smoothstep easing, 3t² - 2t³, makes the motion start and end slowly; for
				// example, t = 0.5 stays 0.5 and t = 0.25 becomes about 0.156.
				timeValue = timeValue * timeValue * (3.0f - 2.0f * timeValue);

				// Set the new position
				hand.position = Vector3.Lerp(startPos, endPos, timeValue);

				// Wait until next frame
				yield return null;
			}

			hand.position = endPos;
		}

		protected void OnSubEventHandled()
		{
			if (m_subEventHandler != null)
			{
				// The sub-handler is disposed and cleared, so a later discard pile view creates a
				// fresh one.
				m_subEventHandler.Dispose();
				m_subEventHandler = null;
			}
		}

		protected void OnShowDiscardPile(List<GameCommon.CardId> cardIds)
		{
			m_subEventHandler = new ShowDiscardPileHandler(m_canvas, cardIds, StartCoroutine);
			m_subEventHandler.Execute(OnSubEventHandled);
		}
	}
}
