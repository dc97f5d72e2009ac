/*
 * Shows the victory popup when a game ends. Execute stores the completion callback, fades the
 * music out over 2 seconds and starts ShowVictoryWindow. After 0.4 s, ShowVictoryWindow plays the
 * victory sound, fades in a dark background under the canvas's first child, adds rotating star
 * particles to it, then builds the popup for the current mode and fades it in over 1.5 s. The
 * order matters: CreateStarsParticles parents to the background that ShowDarkbackground creates in
 * its first step. Update reports completion once the window has been created and later destroyed.
 */
using System;
using System.Collections;

using UnityEngine;

using Common;
using Common.Music;
using Common.MultiScene;
using Common.MultiResolution;
using Common.Sound;
using Logic;
using ResourceManagement;
using System.Collections.Generic;

namespace Game.EventHandlers
{
	public class VictoryHandler : WindowEventHandler
	{
		/// <summary>
		/// Applied as sizeDelta with centred anchors and zero offsets, so the window is 2048×2416
		/// units centred on its parent before the panel scale is applied.
		/// </summary>
		public readonly Vector2 SCREEN_SIZE = new Vector2(2048, 2416);
		private Transform m_victoryWindow;
		/// <summary>
		/// Needed because m_victoryWindow is null both before creation and after Unity destroys it,
		/// and only the second case should end the event.
		/// </summary>
		private bool m_victoryWindowCreated;
		GameState m_gameState;
		/// <summary>
		/// Forwarded unchanged to VictoryWindow.Init.
		/// </summary>
		int m_previousBest;

		//------------------------------------------------------------------------------
		// PUBLIC METHODS
		//------------------------------------------------------------------------------
		public VictoryHandler(GameState gameState, int previousBest, Canvas canvas, StartCoroutineDelegate startCoroutine)
			: base(startCoroutine)
		{ 
			m_canvas = canvas;
			m_gameState = gameState;
			m_previousBest = previousBest;
		}

		//------------------------------------------------------------------------------
		// METHODS: EventHandler
		//------------------------------------------------------------------------------
		public override void Execute(EventHandledDelegate eventHandledDelegate)
		{
			// Update calls this callback once the popup is gone, so it must be set before the
			// window can exist.
			EventHandled = eventHandledDelegate;

			MusicManager.Instance.FadeOutMusic(2.0f);
			StartCoroutine(ShowVictoryWindow());
		}

		/// <summary>
		/// Runs every frame, so EventHandled is invoked on each frame once the window has been
		/// created and the window field is null again.
		/// </summary>
		public override void Update()
		{
			// Handle "destroy" of this event one frame after the victory window has been destroyed
			if (m_victoryWindowCreated && m_victoryWindow == null)
				if (EventHandled != null)
					EventHandled();
		}

		public IEnumerator ShowVictoryWindow()
		{
			yield return new WaitForSeconds(0.4f);
			SoundManager.Instance.PlaySound(SoundId.Victory);

			StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0)));
			CreateStarsParticles();
			CreateVictoryWindow();
			// Must run after CreateVictoryWindow, which is where m_victoryWindow is assigned.
			m_victoryWindow.GetComponent<VictoryWindow>().Init(m_gameState, m_previousBest);

			// Uses a 1.5 s fade rather than the base class's 0.3 s default.
			StartCoroutine(ShowPopup(m_victoryWindow, 1.5f));
		}
		
		public void CreateVictoryWindow()
		{

			// The game mode picks the prefab, and its name is reused as the instance's name.
			string name = GameSettings.Instance.IsScoreAttack ? "VictoryWindowScore" : "VictoryWindowClassic";
			
			m_victoryWindow = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName(name)).transform;
			m_victoryWindow.name = name;
			m_victoryWindowCreated = true;
				
			// The window shares this parent with the dark background, so it is placed among that
			// background's siblings.
			m_victoryWindow.SetParent(m_canvas.transform.GetChild(0));
			
			m_victoryWindow.localScale = MultiResolutionConstants.GenericPanelScale;

			RectTransform victoryRectTransform = m_victoryWindow.GetComponent<RectTransform>();
			// Both anchors sit at the parent's centre and both offsets are zero, so the rect is
			// centred and sizeDelta alone sets its size.
			victoryRectTransform.anchorMin = new Vector2(0.5f, 0.5f);
			victoryRectTransform.anchorMax = new Vector2(0.5f, 0.5f);
			victoryRectTransform.offsetMax = new Vector2(0, 0);
			victoryRectTransform.offsetMin = new Vector2(0, 0);
			victoryRectTransform.sizeDelta = SCREEN_SIZE;
		}
	}
}
