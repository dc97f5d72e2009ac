/*
 * Plays a nightmare card as a windowed event. The drawn card curves into a centred window, two
 * arms and a panel of choice buttons appear, and each selection event makes matching targets glow
 * (key cards, opened doors, hand, deck or denizen mirrors). A kill event fades everything out and
 * flies a hidden copy of the card to the discard pile. The constructor builds the window and
 * components inactive, greys out unavailable choices and subscribes to GameEventManager events, so
 * Dispose must run to unsubscribe; Execute stores the completion callback and starts
 * AnimateNightmare, and Update reports completion once the window object has been destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.Input.InputSystem;
using Common.Sound;
using Common.Tutoral;
using Common.MultiResolution;
using Game.Controllers.Tutorial;
using Game.GameCommon;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers
{
	/// <summary>
	/// Nearly every animation is a coroutine that polls Time.time each frame against a duration
	/// scaled by AnimationSpeedManager.GetModifiedTime, so all timings follow the global animation
	/// speed.
	/// </summary>
	public class NightmareHandler : WindowEventHandler
	{
		#region constants
		
		/// <summary>
		/// Subtracted unscaled from the scaled arm time in ChangeWindowSiblingIndex; if the
		/// modified time equals the input, the card is re-layered after 1.0 - 0.2 = 0.8 seconds.
		/// </summary>
		private const float WAIT_TIME = 0.2f;
		private const float CURVED_TRANSITION_TIME = 1.0f;
		private const float SCALING_TRANSITION_TIME = 0.75f;
		private const float ARM_ANIMATION_TIME = 1.0f;
		private const float BUTTON_FADE_IN_TIME = 1.0f;
		private const float KILL_ANIMATION_TIME = 1.2f;
		/// <summary>
		/// Near-instant duration used to swap the flying card for the nightmare window without a
		/// visible cross-fade.
		/// </summary>
		private const float POPUP_FADING_TIME = 0.01f;
		
		#endregion

		#region setups

		/// <summary>
		/// Also acts as a "disabled" marker: Update compares each button's colour against it to
		/// leave greyed buttons disabled, so DisableZone must set exactly this colour.
		/// </summary>
		private readonly Color TRANSPARENT_GRAY = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		private Transform m_card;
		/// <summary>
		/// Inactive clone of the card, made right after the curved move and before the sprite swap,
		/// so it keeps the card's own sprite; KillNightmare reactivates it and sends it to the
		/// discard pile.
		/// </summary>
		private Transform m_cardToDiscard;
		private Transform m_hand;
		private Transform m_deck;
		private Transform m_discard;
		private DenizenPanelController m_denizenPanelController;
		private Transform[] m_openedDoors;
		private Transform m_nightmareWindow;
		private NightmareComponents m_nightmareComponents;
		private NightmareChoices m_nightmareChoices;
		private NightmareController m_nightmareController;

		/// <summary>
		/// Creation order matters: SetChoiceConditions reads m_nightmareChoices, which
		/// CreateNightmareComponents assigns, and the tutorial controller needs
		/// m_nightmareComponents. conditions must hold at least four entries, or five when the
		/// chosen panel has a mirror button.
		/// </summary>
		public NightmareHandler(Canvas canvas, Transform card, Transform hand, Transform deck, Transform discard, Transform[] openedDoors, DenizenPanelController denizenPanelController,
			List<bool> conditions, bool isOniverseGame, StartCoroutineDelegate startCoroutine): base(startCoroutine)
		{
			Debug.Log("NightmareHandler isOniverseGame "+isOniverseGame);
			m_canvas = canvas;
			m_card = card;
			m_hand = hand;
			m_deck = deck;
			m_openedDoors = openedDoors;
			m_discard = discard;
			m_denizenPanelController = denizenPanelController;
			
			CreateNightmareWindow();
			CreateNightmareComponents(isOniverseGame);
			
			SetChoiceConditions(conditions);
			
			// Each subscription here is removed in Dispose; the tutorial message handlers added
			// below are not, because they unsubscribe themselves when first fired.
			GameEventManager.OnSelectKey += OnSelectKey;
			GameEventManager.OnSelectDoor += OnSelectDoor;
			GameEventManager.OnSelectHand += OnSelectHand;
			GameEventManager.OnSelectDeck += OnSelectDeck;
			GameEventManager.OnSelectMirror += OnSelectMirror;
			// All five kill events lead to KillNightmare; the compiler binds each event to
			// whichever OnKillNightmare overload matches its delegate signature.
			GameEventManager.OnKillWithKey += OnKillNightmare;
			GameEventManager.OnKillWithDoor += OnKillNightmare;
			GameEventManager.OnKillWithHand += OnKillNightmare;
			GameEventManager.OnKillWithDeck += OnKillNightmare;
			GameEventManager.OnKillWithMirror += OnKillNightmare;
			GameEventManager.OnShowDiscardPile += OnShowDiscardPile;
			
			//Tutorial
			if (GameSettings.Instance.IsTutorial)
			{
				CreateNightmareController();
				int tutorialFlow = GameSettings.Instance.TutorialFlowProgress;
				// For these tutorial steps, viewing the discard pile is unsubscribed and a
				// one-shot message handler is attached to the relevant selection events.
				if (tutorialFlow == 18 || tutorialFlow == 19)
				{
					GameEventManager.OnSelectKey += ShowTutorialMessage1;
					GameEventManager.OnSelectDoor += ShowTutorialMessage1;
					GameEventManager.OnSelectHand += ShowTutorialMessage1;
					GameEventManager.OnSelectDeck += ShowTutorialMessage1;
					GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
				}
				else if (tutorialFlow == 32 || tutorialFlow == 33)
				{
					GameEventManager.OnSelectDeck += ShowTutorialMessage2;
					GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
				}
				else if (tutorialFlow == 35 || tutorialFlow == 36)
				{
					GameEventManager.OnSelectHand += ShowTutorialMessage3;
					GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
				}
			}
		}

		public override void Dispose()
		{
			GameEventManager.OnSelectKey -= OnSelectKey;
			GameEventManager.OnSelectDoor -= OnSelectDoor;
			GameEventManager.OnSelectHand -= OnSelectHand;
			GameEventManager.OnSelectDeck -= OnSelectDeck;
			GameEventManager.OnSelectMirror -= OnSelectMirror;
			GameEventManager.OnKillWithKey -= OnKillNightmare;
			GameEventManager.OnKillWithDoor -= OnKillNightmare;
			GameEventManager.OnKillWithHand -= OnKillNightmare;
			GameEventManager.OnKillWithDeck -= OnKillNightmare;
			GameEventManager.OnKillWithMirror -= OnKillNightmare;
			GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
		}

		#endregion
		
		/// <summary>
		/// The callback is kept in EventHandled and invoked from Update, not from the animation
		/// coroutines.
		/// </summary>
		public override void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;
			StartCoroutine(AnimateNightmare());
		}

		/// <summary>
		/// Runs every frame. Unity's overloaded null check makes m_nightmareWindow compare equal to
		/// null once AnimateNightmareKill destroys it, which is what signals the end of the event.
		/// </summary>
		public override void Update()
		{
			if (m_subEventHandler != null)
			{
				m_subEventHandler.Update();
			}

			if (m_nightmareWindow == null)
			{
				if (EventHandled != null)
				{
					GameEventManager.DispatchWindowAnimationDone();
					EventHandled();
				}
			}
			else if (m_nightmareComponents != null)
			{
				// Buttons not greyed out by SetChoiceConditions follow canClickPopup every frame;
				// greyed ones are skipped, so they stay disabled.
				if (m_nightmareChoices.HandButton.Image.color != TRANSPARENT_GRAY)
				{
					m_nightmareChoices.HandButton.enabled = canClickPopup;
				}
				if (m_nightmareChoices.KeyButton.Image.color != TRANSPARENT_GRAY)
				{
					m_nightmareChoices.KeyButton.enabled = canClickPopup;
				}
				if (m_nightmareChoices.DeckButton.Image.color != TRANSPARENT_GRAY)
				{
					m_nightmareChoices.DeckButton.enabled = canClickPopup;
				}
				if (m_nightmareChoices.DoorButton.Image.color != TRANSPARENT_GRAY)
				{
					m_nightmareChoices.DoorButton.enabled = canClickPopup;
				}
				// The mirror button exists only on some choice panels, hence the extra null check.
				if (m_nightmareChoices.MirrorButton != null && m_nightmareChoices.MirrorButton.Image.color != TRANSPARENT_GRAY)
				{
					m_nightmareChoices.MirrorButton.enabled = canClickPopup;
				}
			}
		}

		/// <summary>
		/// Intro sequence: a short wait, then the curve-and-resize move (awaited) while the
		/// re-layering runs in parallel. The card is then swapped for the window, the arms animate
		/// in parallel, and after a 0.5 wait the hand moves and the choices fade in. Clicking the
		/// discard zone and the done event come only after the choices are fully shown.
		/// </summary>
		private IEnumerator AnimateNightmare()
		{
			yield return StartCoroutine(WaitFor(0.25f));
			
			SoundManager.Instance.PlaySound(SoundId.NightmareAppear);

			//Move card on top of window from the start because of initial position in the pile
			StartCoroutine(ChangeWindowSiblingIndex());
			
			// Blocks until the card has reached the placeholder and been resized to the window
			// size.
			yield return StartCoroutine(WindowTransitionMove());

			SoundManager.Instance.PlaySound(SoundId.NightmareBackground);
			
			// The window is shown before the card is closed so nothing flickers between them.
			yield return StartCoroutine(ShowPopup(m_nightmareWindow, POPUP_FADING_TIME));
			StartCoroutine(ClosePopup(m_card, POPUP_FADING_TIME));

			m_nightmareComponents.gameObject.SetActive(true);

			StartCoroutine(AnimateArm(m_nightmareComponents.LowerArm));
			StartCoroutine(AnimateArm(m_nightmareComponents.UpperArm));

			yield return StartCoroutine(WaitFor(0.5f));

			yield return StartCoroutine(MoveHandFromWindow(m_hand, 0.11f, 0.5f));
			
			yield return StartCoroutine(FadeNightmareChoices(0.0f, 1.0f));
				
			// KillNightmare turns this back off.
			m_discard.parent.GetComponent<DropZone>().CanClickZone = true;
			
			GameEventManager.DispatchWindowAnimationDone();
		}

		/// <summary>
		/// Uses &lt;= against the elapsed time, so even a zero duration yields at least one frame.
		/// </summary>
		private IEnumerator WaitFor(float time)
		{
			var startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(time))
			{
				yield return null;
			}
		}

		/// <summary>
		/// A temporary placeholder marks the window's final rect. The card curves onto it, is
		/// cloned for the discard, takes the window sprite and eases its size to the placeholder's,
		/// and then the placeholder is destroyed.
		/// </summary>
		private IEnumerator WindowTransitionMove()
		{
			Transform placeholder = CreateNightmarePlaceHolder();
			
			StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0), 5));
			yield return StartCoroutine(CurvedNightmareAnimation(placeholder));

			//Create "copy" of window on discard for after
			DuplicateNightmareCardForDiscard();
			
			//Change sprite of duplicated window
			m_card.GetComponent<Image>().sprite = ResourcesManager.Instance.GetSpriteByName("NightmareWindow");
			m_card.GetComponent<Image>().preserveAspect = false;
			m_card.rotation = new Quaternion(0, 0, 0, 0);

			//Scale to correct size (placeholder is where the window should be)
			RectTransform cardRect = m_card.GetComponent<RectTransform>();
			RectTransform endRect = placeholder.GetComponent<RectTransform>();
			Vector2 startsize = cardRect.rect.size;

			// Places the card just below the hand; ChangeWindowSiblingIndex, started earlier, has
			// already set it to the hand's index during the curve.
			m_card.SetSiblingIndex(m_hand.GetSiblingIndex() - 1);
			
			var timeValue = 0f;
			var startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(SCALING_TRANSITION_TIME))
			{
				timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(SCALING_TRANSITION_TIME);
				// Smoothstep 3t² − 2t³ eases both ends: t = 0.25 gives 0.0625 × 2.5 = 0.15625, and
				// t = 0.5 gives 0.5.
				timeValue = timeValue * timeValue * (3f - 2f * timeValue);
				cardRect.sizeDelta = Vector2.Lerp(startsize, endRect.rect.size, timeValue);
				yield return null;
			}
			
			//Just to make sure the correct values are set
			cardRect.sizeDelta = endRect.rect.size;

			Object.Destroy(placeholder.gameObject);
		}

		/// <summary>
		/// The clone is parented and positioned beside the card but stays inactive until the kill
		/// animation.
		/// </summary>
		private void DuplicateNightmareCardForDiscard()
		{
			GameObject clone = Object.Instantiate(m_card.gameObject);
			clone.SetActive(false);
			m_cardToDiscard = clone.transform;
			m_cardToDiscard.SetParent(m_card.parent);
			m_cardToDiscard.localPosition = m_card.localPosition;
		}

		/// <summary>
		/// Shrinks the window to zero scale and fades it out with smoothstep, then destroys the
		/// window and the components. Destroying the window is what lets Update finish the event.
		/// </summary>
		private IEnumerator AnimateNightmareKill(float animTime)
		{
			var startScale = m_nightmareWindow.localScale;
			var endScale = new Vector3(0f, 0f, 0f);
			var canRen = m_nightmareWindow.GetComponent<CanvasRenderer>();
			var startAlpha = canRen.GetAlpha();
			var endAlpha = 0.0f;
			
			var timeValue = 0f;
			var startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(animTime))
			{
				timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(animTime);
				timeValue = timeValue * timeValue * (3f - 2f * timeValue);
				m_nightmareWindow.localScale = Vector3.Lerp(startScale, endScale, timeValue);
				canRen.SetAlpha(Mathf.Lerp(startAlpha, endAlpha, timeValue));
				yield return null;
			}

			Object.Destroy(m_nightmareWindow.gameObject);
			Object.Destroy(m_nightmareComponents.gameObject);
		}

		/// <summary>
		/// Moves the card along a cubic Bézier from its position to the placeholder while spinning
		/// it and shrinking its size linearly toward zero. The first control point is the world
		/// origin when the card's parent has a sibling index below 3, otherwise the screen-width x;
		/// the second is at half screen width.
		/// </summary>
		private IEnumerator CurvedNightmareAnimation(Transform placeholder)
		{
			var speed = 600.0f;

			var startPos = m_card.position;
			var endPos = placeholder.position;

			// Picks the side of the screen the curve bends toward from the card's parent's sibling
			// index.
			var transit1 = m_card.parent.GetSiblingIndex() < 3
				? new Vector3(0, 0, 0)
				: new Vector3(DeviceInfo.Instance.ScreenSize.x, 0, 0);
			var transit2 = new Vector3(DeviceInfo.Instance.ScreenSize.x / 2, 0, 0);
			
			//Set Parent to canvas[/DarkBackground] to get everything else above
			m_card.SetParent(m_canvas.transform.GetChild(0));

			var startRect = m_card.GetComponent<RectTransform>();
			var startsize = startRect.rect.size;
			
			//Curved Movement
			var timeValue = 0f;
			var startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(CURVED_TRANSITION_TIME))
			{
				timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(CURVED_TRANSITION_TIME);
				
				// Spins 600 degrees per second of frame time, about 600 degrees over the unscaled
				// one-second move.
				m_card.Rotate(new Vector3(0, 0, 1f), speed * Time.deltaTime);
				m_card.position = CalculateCubicBezierPoint(startPos, transit1, transit2, endPos, timeValue);
				startRect.sizeDelta = Vector2.Lerp(startsize, new Vector2(0, 0), timeValue);
				
				yield return null;
			}
			
			// The loop can end slightly short of t = 1, so the card is snapped to the target; its
			// rotation is reset afterwards in WindowTransitionMove.
			m_card.position = endPos;
		}
		
		/// <summary>
		/// Grows the arm from zero scale and alpha to full while rotating its Euler angles from (0,
		/// 270, 300) to (0, 360, 360), and assigns the end values at the finish.
		/// </summary>
		private IEnumerator AnimateArm(Transform arm)
		{
			arm.gameObject.SetActive(true);

			var canRen = arm.GetComponent<CanvasRenderer>();
			var startScale = new Vector3(0f, 0f, 0f);
			var endScale = MultiResolutionConstants.NightmareArmScale;
			var startAlpha = 0.0f;
			var endAlpha = 1.0f;
			var startRotation = new Vector3(0f, 270f, 300f);
			var endRotation = new Vector3(0f, 360f, 360f);
			
			var timeValue = 0f;
			var startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(ARM_ANIMATION_TIME))
			{
				timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(ARM_ANIMATION_TIME);
				// Raising t to the power 0.75 front-loads the motion: t = 0.5 becomes about 0.59.
				timeValue = Mathf.Pow(timeValue, SCALING_TRANSITION_TIME);
				arm.localScale = Vector3.Lerp(startScale, endScale, timeValue);
				arm.eulerAngles = Vector3.Lerp(startRotation, endRotation, timeValue);
				canRen.SetAlpha(Mathf.Lerp(startAlpha, endAlpha, timeValue));
				yield return null;
			}

			arm.localScale = endScale;
			arm.eulerAngles = endRotation;
			canRen.SetAlpha(endAlpha);
		}

		/// <summary>
		/// Reverse of AnimateArm, starting from the arm's current scale. The arm is deactivated at
		/// the end rather than snapped to zero.
		/// </summary>
		private IEnumerator KillArm(Transform arm)
		{
			var canRen = arm.GetComponent<CanvasRenderer>();
			var startScale = arm.localScale;
			var endScale = new Vector3(0f, 0f, 0f);
			var startAlpha = 1.0f;
			var endAlpha = 0.0f;
			var startRotation = new Vector3(0f, 360f, 360f);
			var endRotation = new Vector3(0f, 270f, 300f);
			
			var timeValue = 0f;
			var startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(KILL_ANIMATION_TIME))
			{
				timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(KILL_ANIMATION_TIME);
				timeValue = Mathf.Pow(timeValue, SCALING_TRANSITION_TIME);
				arm.localScale = Vector3.Lerp(startScale, endScale, timeValue);
				arm.eulerAngles = Vector3.Lerp(startRotation, endRotation, timeValue);
				canRen.SetAlpha(Mathf.Lerp(startAlpha, endAlpha, timeValue));
				yield return null;
			}

			arm.gameObject.SetActive(false);
		}

		/// <summary>
		/// Raycasts are blocked during the fade and re-enabled only when the target alpha is at
		/// least 0.9. A fade-out therefore leaves the panel active but not clickable.
		/// </summary>
		private IEnumerator FadeNightmareChoices(float startVal, float endVal)
		{
			m_nightmareChoices.gameObject.SetActive(true);
			var canGroup = m_nightmareChoices.GetComponent<CanvasGroup>();
			canGroup.blocksRaycasts = false;

			var timeValue = 0f;
			var startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(BUTTON_FADE_IN_TIME))
			{
				timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(BUTTON_FADE_IN_TIME);
				timeValue = timeValue * timeValue * (3f - 2f * timeValue);
				canGroup.alpha = Mathf.Lerp(startVal, endVal, timeValue);
				yield return null;
			}

			canGroup.alpha = endVal;
			if (endVal >= 0.9f)
			{
				canGroup.blocksRaycasts = true;
			}
		}

		//https://math.stackexchange.com/a/2176250
		private Vector3 CalculateCubicBezierPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
		{
			var u = 1 - t;
			var tt = t * t;
			var uu = u * u;
			var uuu = uu * u;
			var ttt = tt * t;

			var p = uuu * p0;
			p += 3 * uu * t * p1;
			p += 3 * u * tt * p2;
			p += ttt * p3;

			return p;
		}
		
		/// <summary>
		/// Runs alongside the curved move and puts the card at the hand's sibling index shortly
		/// before the arm-length duration ends.
		/// </summary>
		private IEnumerator ChangeWindowSiblingIndex()
		{
			var startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(ARM_ANIMATION_TIME) - WAIT_TIME)
			{
				yield return null;
			}

			m_card.SetSiblingIndex(m_hand.GetSiblingIndex());
		}

		/// <summary>
		/// An empty RectTransform with the window's size and position, used only as the resize and
		/// move target; WindowTransitionMove destroys it.
		/// </summary>
		private Transform CreateNightmarePlaceHolder()
		{
			var placeholder = new GameObject();
			placeholder.name = "NightmarePlaceHolder";
			var placeholderRect = placeholder.AddComponent<RectTransform>();
			placeholderRect.sizeDelta = MultiResolutionConstants.NightmareWindowSize;
			placeholder.transform.SetParent(m_canvas.transform.GetChild(0));
			placeholder.transform.localScale = new Vector3(1f, 1f, 1f);
			placeholder.transform.localPosition = new Vector2(0f, MultiResolutionConstants.NightmareWindowPositionModifier);

			return placeholder.transform;
		}
		
		/// <summary>
		/// Created inactive at the hand's sibling index; AnimateNightmare shows it through
		/// ShowPopup.
		/// </summary>
		private void CreateNightmareWindow()
		{
			m_nightmareWindow = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("NightmareWindow")).transform;
			m_nightmareWindow.name = "NightmareWindow";
			m_nightmareWindow.SetParent(m_canvas.transform.GetChild(0));
			m_nightmareWindow.localScale = new Vector3(1f, 1f, 1f);
			m_nightmareWindow.localPosition = new Vector2(0f, MultiResolutionConstants.NightmareWindowPositionModifier);
			m_nightmareWindow.gameObject.SetActive(false);
			RectTransform windowRect = m_nightmareWindow.GetComponent<RectTransform>();
			windowRect.sizeDelta = MultiResolutionConstants.NightmareWindowSize;
			m_nightmareWindow.SetSiblingIndex(m_hand.GetSiblingIndex());
		}

		/// <summary>
		/// Chooses the Oniverse or vanilla choice panel and applies the resolution-dependent scales
		/// and anchors; the whole object stays inactive until AnimateNightmare activates it.
		/// </summary>
		private void CreateNightmareComponents(bool isOniverseGame)
		{
			m_nightmareComponents = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("NightmareComponents")).transform.GetComponent<NightmareComponents>();
			m_nightmareComponents.transform.name = "NightmareComponents";
			m_nightmareComponents.transform.SetParent(m_canvas.transform.GetChild(0));
			m_nightmareComponents.transform.localScale = MultiResolutionConstants.NightmareComponentsScale;
			m_nightmareComponents.transform.localPosition = new Vector2(0f, MultiResolutionConstants.NightmareWindowPositionModifier);
			m_nightmareComponents.gameObject.SetActive(false);
			RectTransform windowRect = m_nightmareComponents.GetComponent<RectTransform>();
			windowRect.sizeDelta = MultiResolutionConstants.NightmareWindowSize;
			m_nightmareChoices = isOniverseGame
				? m_nightmareComponents.OniverseChoices
				: m_nightmareComponents.VanillaChoices;
			m_nightmareChoices.transform.localScale = MultiResolutionConstants.NightmareChoicesScale;
			m_nightmareChoices.GetComponent<RectTransform>().anchorMin = MultiResolutionConstants.NightmareChoicesAnchorMin;
			m_nightmareChoices.GetComponent<RectTransform>().anchorMax = MultiResolutionConstants.NightmareChoicesAnchorMax;
			m_nightmareChoices.Smoke.localScale = MultiResolutionConstants.NightmareSmokeScale;
			m_nightmareComponents.LowerArm.localScale = MultiResolutionConstants.NightmareArmScale;
			m_nightmareComponents.UpperArm.localScale = MultiResolutionConstants.NightmareArmScale;
			//Start off non-blocking
			m_nightmareChoices.GetComponent<CanvasGroup>().blocksRaycasts = false;
		}

		/// <summary>
		/// Only built in tutorial mode. It requires a scene object named "Controllers", since
		/// GameObject.Find returns null when none exists.
		/// </summary>
		private void CreateNightmareController()
		{
			GameObject controllerObject = new GameObject();
			controllerObject.name = "NightmareController";
			controllerObject.transform.SetParent(GameObject.Find("Controllers").transform);
			m_nightmareController = controllerObject.AddComponent<NightmareController>();
			m_nightmareController.SetComponents(m_canvas, m_nightmareComponents.transform, m_hand, m_deck, m_openedDoors);
		}

		/// <summary>
		/// For each hand slot holding a card, key cards get a glower and have dragging turned off
		/// so they can only be clicked; ReactivateRemainingKeys restores dragging on kill.
		/// </summary>
		public void CreateKeySelector()
		{
			foreach (Transform slot in m_hand)
			{
				if (slot.transform.childCount > 0)
				{
					CardIdentity ci = slot.GetComponentInChildren<CardIdentity>();
					if (ci != null)
					{
						Transform card = ci.transform;
						if (CardHelper.IsKey(ci.Identity))
						{
							Glower.Spawn(card, GlowerType.Card, ClickableGlowType.Key, null, null);
							card.GetComponent<HandDraggable>().enabled = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Only doors whose image alpha is exactly 1 get a glower.
		/// </summary>
		public void CreateDoorSelector()
		{
			foreach (Transform door in m_openedDoors)
			{
				if (door.GetComponent<Image>().color.a == 1f)
				{
					Glower.Spawn(door, GlowerType.Door, ClickableGlowType.Door, null, null);
				}
			}
		}

		public void CreateHandSelector()
		{
			Glower.Spawn(m_hand, GlowerType.Hand, ClickableGlowType.Hand, null, null);
		}

		public void CreateDeckSelector()
		{
			Glower.Spawn(m_deck, GlowerType.Deck, ClickableGlowType.Deck, null, null);
		}

		/// <summary>
		/// Opens the denizen panel and makes each mirror clickable. The CanvasGroup (reused if
		/// present) sets ignoreParentGroups so a parent group's raycast or interactable settings
		/// cannot block it.
		/// </summary>
		public void CreateMirrorSelector()
		{
			m_denizenPanelController.Show();
			var mirrors = m_denizenPanelController.GetCardTransformsOfType(CardType.Mirror);
			foreach (var mirror in mirrors)
			{
				Glower.Spawn(mirror, GlowerType.DenizenMirror, ClickableGlowType.Mirror, null, null);
				var group = mirror.gameObject.GetComponent<CanvasGroup>() == null
					? mirror.gameObject.AddComponent<CanvasGroup>()
					: mirror.gameObject.GetComponent<CanvasGroup>();
				group.blocksRaycasts = true;
				group.interactable = true;
				group.ignoreParentGroups = true;
			}
		}
		
		/// <summary>
		/// Index order is key, door, deck, hand, mirror; a false entry greys out that button.
		/// Example: {true, false, true, true} disables only the door choice.
		/// </summary>
		private void SetChoiceConditions(List<bool> conditions)
		{
			if (!conditions[0])
			{
				DisableZone(m_nightmareChoices.KeyButton);
			}
			if (!conditions[1])
			{
				DisableZone(m_nightmareChoices.DoorButton);
			}
			if (!conditions[2])
			{
				DisableZone(m_nightmareChoices.DeckButton);
			}
			if (!conditions[3])
			{
				DisableZone(m_nightmareChoices.HandButton);
			}
			if (m_nightmareChoices.MirrorButton != null && !conditions[4])
			{
				DisableZone(m_nightmareChoices.MirrorButton);
			}
		}

		/// <summary>
		/// The grey colour doubles as the disabled marker that Update checks.
		/// </summary>
		private void DisableZone(NightmareButton button)
		{
			button.Image.color = TRANSPARENT_GRAY;
			button.Icon.color = TRANSPARENT_GRAY;
			button.enabled = false;
		}
		
		/// <summary>
		/// Removes itself from all four events, so whichever selection comes first shows the
		/// message once.
		/// </summary>
		public void ShowTutorialMessage1()
		{
			TutorialSimplifier.ShowMessage("GuidedTutorial36Id", true);
			GameEventManager.OnSelectKey -= ShowTutorialMessage1;
			GameEventManager.OnSelectDoor -= ShowTutorialMessage1;
			GameEventManager.OnSelectHand -= ShowTutorialMessage1;
			GameEventManager.OnSelectDeck -= ShowTutorialMessage1;
		}
		
		public void ShowTutorialMessage2()
		{
			TutorialSimplifier.ShowMessage("GuidedTutorial57Id", false);
			GameEventManager.OnSelectDeck -= ShowTutorialMessage2;
		}
		
		public void ShowTutorialMessage3()
		{
			TutorialSimplifier.ShowMessage("GuidedTutorial64Id", false);
			GameEventManager.OnSelectHand -= ShowTutorialMessage3;
		}
		
		/// <summary>
		/// Each selection clears existing glowers first, so only one target type glows at a time.
		/// </summary>
		public void OnSelectKey()
		{
			Glower.ClearGlowers();
			CreateKeySelector();
		}

		public void OnSelectDoor()
		{
			Glower.ClearGlowers();
			CreateDoorSelector();
		}

		public void OnSelectHand()
		{
			Glower.ClearGlowers();
			CreateHandSelector();
		}

		public void OnSelectDeck()
		{
			Glower.ClearGlowers();
			CreateDeckSelector();
		}

		public void OnSelectMirror()
		{
			Glower.ClearGlowers();
			CreateMirrorSelector();
		}

		public void OnKillNightmare()
		{
			StartCoroutine(KillNightmare());
		}
		
		public void OnKillNightmare(CardId cardId)
		{
			StartCoroutine(KillNightmare());
		}

		/// <summary>
		/// Stops the music, clears glowers, locks the discard zone and re-enables key dragging. It
		/// then runs the arm, hand and choice fade-outs in parallel. After 0.72 the background,
		/// window and discarded copy animate together. The tutorial controller exists only in
		/// tutorial mode, hence the guard on its destruction.
		/// </summary>
		private IEnumerator KillNightmare()
		{
			SoundManager.Instance.StopSound(0.4f);
			SoundManager.Instance.PlaySound(SoundId.NightmareDying);
			
			Glower.ClearGlowers();
			
			m_discard.parent.GetComponent<DropZone>().CanClickZone = false;
			
			ReactivateRemainingKeys();
			
			if (GameSettings.Instance.IsTutorial)
			{
				Object.Destroy(m_nightmareController.gameObject);
			}
			
			StartCoroutine(KillArm(m_nightmareComponents.LowerArm));
			StartCoroutine(KillArm(m_nightmareComponents.UpperArm));
			StartCoroutine(MoveHandFromWindow(m_hand, -0.11f, KILL_ANIMATION_TIME));
			StartCoroutine(FadeNightmareChoices(1.0f, 0.0f));
			yield return StartCoroutine(WaitFor(0.72f));
			StartCoroutine(HideDarkbackground(KILL_ANIMATION_TIME));
			StartCoroutine(AnimateNightmareKill(KILL_ANIMATION_TIME));
			// The copy's scale is reset before it is activated and moved to the discard pile.
			m_cardToDiscard.localScale = Vector3.one;
			m_cardToDiscard.gameObject.SetActive(true);
			StartCoroutine(MoveCardToDestination(m_cardToDiscard, m_discard, KILL_ANIMATION_TIME, null));
		}

		/// <summary>
		/// Undoes the drag lock from CreateKeySelector for every key card still in the hand,
		/// whether or not it was selected.
		/// </summary>
		private void ReactivateRemainingKeys()
		{
			foreach (Transform slot in m_hand.transform)
			{
				if (slot.transform.childCount > 0)
				{
					CardIdentity ci = slot.GetComponentInChildren<CardIdentity>();
					if (ci != null)
					{
						Transform card = ci.transform;
						if (CardHelper.IsKey(ci.Identity))
						{
							card.GetComponent<HandDraggable>().enabled = true;
						}
					}
				}
			}
		}
	}
}
