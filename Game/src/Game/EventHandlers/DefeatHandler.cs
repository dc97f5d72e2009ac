/*
 * Shows the defeat window and reports completion once the window is gone. Execute stores the
 * callback, fades music and sounds out and starts ShowDefeatWindow. After 0.4 s, that coroutine
 * plays the defeat sound, darkens the background, builds the window under the canvas's first child
 * and opens it as a popup. Update polls every frame for the window to be created and later
 * destroyed.
 */
using System.Collections;
using Common.MultiResolution;
using Common.Music;
using Common.Sound;
using Game.Controllers;
using Game.GameCommon;
using Localization;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers {
    public class DefeatHandler : WindowEventHandler {
        private Transform m_defeatWindow;
        private bool m_defeatWindowCreated;

        public DefeatHandler(Canvas canvas,
                                    StartCoroutineDelegate startCoroutine)
                                        : base(startCoroutine) {
            this.m_canvas = canvas;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;
        
            MusicManager.Instance.FadeOutMusic(2);
            SoundManager.Instance.StopSound(1.5f);
            this.StartCoroutine(this.ShowDefeatWindow());
        }

        public IEnumerator ShowDefeatWindow(){
            yield return new WaitForSeconds(0.4f);
            SoundManager.Instance.PlaySound(SoundId.Defeat);
            this.StartCoroutine(this.ShowDarkbackground(this.m_canvas.transform.GetChild(0), -1));
            this.CreateDefeatWindow();
            this.m_defeatWindowCreated = true;
            // CreateDefeatWindow leaves the window inactive, so it only appears through ShowPopup.
            this.StartCoroutine(this.ShowPopup(this.m_defeatWindow, 1.2f));
        }

        public override void Update() {
            // Before the coroutine creates the window it is also null, so EventHandled is only
            // called once the window has been created and is gone again.
            if (this.m_defeatWindowCreated && this.m_defeatWindow == null && this.EventHandled != null) {
                this.EventHandled();
            }
        }

        public void CreateDefeatWindow() {
            this.m_defeatWindow = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName("DefeatWindow")).transform;
            this.m_defeatWindow.name = "DefeatWindow";
            this.m_defeatWindow.SetParent(this.m_canvas.transform.GetChild(0));
            this.m_defeatWindow.localScale = MultiResolutionConstants.GenericPanelScale;

            RectTransform rectTransform = this.m_defeatWindow.GetComponent<RectTransform>();
            // Centre anchors with zero offsets, followed by sizeDelta, centre the panel at the
            // reference screen size.
            rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            rectTransform.offsetMax = new Vector2(0, 0);
            rectTransform.offsetMin = new Vector2(0, 0);
            rectTransform.sizeDelta = Common.DeviceInfo.Instance.REFERENCE_SCREEN_SIZE;

            // The scene must contain an object named GameMenuController that carries that
            // component.
            var gmc = GameObject.Find("GameMenuController").GetComponent<Controllers.GameMenuController>();
            this.m_defeatWindow.Find("Restart").GetComponent<Button>().onClick.AddListener(() =>
                                                                                            gmc.OnRestartClicked("defeat_restart_button"));
            this.m_defeatWindow.Find("Quit").GetComponent<Button>().onClick.AddListener(() =>
                                                                                        gmc.OnReturnToMainClicked("return_to_menu_defeat_button"));

            // The message text is the localized string for YouLostId.
            this.m_defeatWindow.Find("Message").GetComponent<Text>().text = LocalizationManager.Instance.GetString("YouLostId");
            this.m_defeatWindow.gameObject.SetActive(false);
        }
    }
}
