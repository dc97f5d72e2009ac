/*
 * Base class of the menu tests: xUnit creates one instance per test, so the constructor starts a
 * fresh world and loads the first scene, and Dispose ends that world. Scene objects that the
 * Inspector would wire are built in code as plain GameObjects, and private fields are filled or
 * read by reflection through Set and Get. Time moves only by stepping PlayerLoop in Host.FRAME
 * steps. Small shared helpers reach the current popup and its buttons, the logged analytics events
 * and button clicks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using Common.Menu;
using Game.GameCommon;
using MainMenu;
using RentaBex.Common.Plugin.Network;
using RentaBex.CrossPromo.Plugin.Manager;
using RentaBex.CrossPromo.Plugin.UI;
using RentaBex.CrossPromo.Plugin.View;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Game.Tests.Menus
{
    /// <summary>
    /// A fresh run of the app: PlayerPrefs and saves in a new folder, the stand-ins emptied, then the
    /// MainMenu scene loaded as the player does, its start class creating the managers. Builds the
    /// menu objects the scene would hold, as the Inspector wires them.
    /// </summary>
    public abstract class MenuFixture : IDisposable
    {
        protected MenuFixture()
        {
            // World.Fresh runs before the scene loads, so the managers that scene creates start
            // from the emptied state.
            World.Fresh();
            Host.LoadFirstScene();
        }

        public void Dispose()
        {
            World.End();
        }

        protected static void Frames(float seconds)
        {
            // Steps whole frames while the elapsed time is below seconds: zero or negative seconds
            // step nothing, and Frames(Host.FRAME) steps exactly once, since 0 + FRAME is not
            // below FRAME.
            for (float t = 0f; t < seconds; t += Host.FRAME)
            {
                PlayerLoop.Step(Host.FRAME);
            }
        }

        /// <summary>
        /// Leaves the game scene for the main menu as the in-game menu does.
        /// </summary>
        protected static void ReturnToMainMenu()
        {
            // The event manager is reset before the load, and one frame is stepped because Unity
            // finishes LoadScene on the next frame.
            GameEventManager.Instance.Reset();
            SceneManager.LoadScene("MainMenu");
            Frames(Host.FRAME);
        }

        /// <summary>
        /// Clicks the button, then runs the frame, so what the click destroyed is gone.
        /// </summary>
        protected static void Click(Transform target)
        {
            target.GetComponent<Button>().OnPointerClick(new PointerEventData());
            PlayerLoop.Step(Host.FRAME);
        }

        protected static Transform Node(Transform parent, string name, bool active = true)
        {
            Transform node = new GameObject(name).transform;
            // Parented without keeping world position; a node made inactive keeps its components
            // from starting until something activates it.
            node.SetParent(parent, false);
            node.gameObject.SetActive(active);
            return node;
        }

        protected static T Get<T>(object target, string field)
        {
            // Throws MissingFieldException when no class in the chain declares the field, and
            // InvalidCastException when the field holds another type.
            return (T)FindField(target.GetType(), field).GetValue(target);
        }

        protected static void Set(object target, string field, object value)
        {
            FindField(target.GetType(), field).SetValue(target, value);
        }

        private static FieldInfo FindField(Type type, string field)
        {
            // Walks up the base types because GetField does not return private fields declared on
            // a base class.
            for (; type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (info != null)
                {
                    return info;
                }
            }
            throw new MissingFieldException(field);
        }

        protected static SceneFader BlackScreen(Transform parent)
        {
            // Both the menu and the loading screen get their fader from here, an Image and a
            // SceneFader on one BlackScreen node.
            Transform fader = Node(parent, "BlackScreen");
            fader.gameObject.AddComponent<Image>();
            return fader.gameObject.AddComponent<SceneFader>();
        }

        /// <summary>
        /// The main menu as the MainMenu scene holds it: inactive until the loading screen is done,
        /// then activated with its panels, toggles and statistics panel in place (left inactive
        /// when the test's loading screen is to activate it).
        /// </summary>
        protected static MainMenuController BuildMainMenu(CrossPromoView crossPromoView = null, bool active = true)
        {
            Transform canvas = new GameObject("Canvas").transform;
            GameObject menuObject = new GameObject("MainMenuController");
            // Created inactive so Unity delays the menu's Awake and OnEnable until every field
            // below is set.
            menuObject.SetActive(false);
            menuObject.transform.SetParent(canvas, false);
            MainMenuController menu = menuObject.AddComponent<MainMenuController>();

            menu.m_mainPanel = Node(canvas, "MainPanel");
            menu.m_popupsPanel = Node(canvas, "PopupsPanel");
            menu.m_creditsPanel = Node(canvas, "CreditsPanel", false);
            menu.m_blackScreen = BlackScreen(canvas);
            menu.m_playMenuTopButtons = Node(canvas, "PlayMenuTopButtons");
            menu.m_playMenuMiddleButtons = Node(canvas, "PlayMenuMiddleButtons");
            menu.m_playMenuTopBackButtons = Node(canvas, "PlayMenuTopBackButtons");
            menu.m_playMenuMiddleBackButtons = Node(canvas, "PlayMenuMiddleBackButtons");
            menu.m_mainMenuTopQuitButtons = Node(canvas, "MainMenuTopQuitButtons");
            menu.m_mainMenuMiddleQuitButtons = Node(canvas, "MainMenuMiddleQuitButtons");
            menu.m_mainMenuMiddleButtons = Node(canvas, "MainMenuMiddleButtons");
            menu.m_mainMenuBottomButtons = Node(canvas, "MainMenuBottomButtons");
            menu.m_quitButton = Node(canvas, "QuitButton").gameObject;
            menu.m_moreGamesBadge = Node(canvas, "MoreGamesBadge");
            menu.m_continueButton = Node(canvas, "ContinueButton").gameObject.AddComponent<Button>();
            menu.m_loginButton = Node(canvas, "LoginButton").gameObject.AddComponent<Button>();
            // The toggles and the panel parent are private fields, so they are set by reflection.
            Set(menu, "m_glyphsToggle", BuildToggle(canvas, DLCEnum.Glyphs));
            Set(menu, "m_crossroadsToggle", BuildToggle(canvas, DLCEnum.Crossroads));
            Set(menu, "m_oniverseToggle", BuildToggle(canvas, DLCEnum.Oniverse));
            menu.m_uiPanelController = Node(canvas, "UIPanelController").gameObject.AddComponent<UIPanelController>();
            menu.m_accountManagementPanel = Node(canvas, "AccountPanel", false);
            menu.m_crossPromoView = crossPromoView;
            Set(menu, "m_panelParent", Node(canvas, "PanelParent"));

            // The statistics panel gets STAT_ELEMENT_COUNT rows under Content/StatisticsGroup,
            // each with a Title text and a Cell holding Value and Word texts.
            Transform statisticsPanel = Node(Node(canvas, "StatisticsParent"), "StatisticsPanel");
            Transform group = Node(Node(statisticsPanel, "Content"), "StatisticsGroup");
            for (int i = 0; i < Statistics.StatisticsManager.STAT_ELEMENT_COUNT; i++)
            {
                Transform row = Node(group, "Row" + i);
                Node(row, "Title").gameObject.AddComponent<Text>();
                Transform cell = Node(row, "Cell");
                Node(cell, "Value").gameObject.AddComponent<Text>();
                Node(cell, "Word").gameObject.AddComponent<Text>();
            }
            // The controller sits on an inactive object, so its start-up waits until something
            // activates it.
            GameObject statisticsObject = Node(canvas, "StatisticsController", false).gameObject;
            menu.m_statisticsController = statisticsObject.AddComponent<StatisticsController>();
            menu.m_statisticsController.m_statisticsPanel = statisticsPanel;

            if (active)
            {
                // Activating and stepping one frame lets the menu's Awake, OnEnable and Start run
                // before the test looks at it.
                menuObject.SetActive(true);
                Frames(Host.FRAME);
            }
            return menu;
        }

        /// <summary>
        /// The cross-promotion object of the menu scene, its service address pointing at the
        /// stand-in backend, with an interstitial, a tile prefab and a details popup.
        /// </summary>
        protected static CrossPromoView BuildCrossPromo()
        {
            GameObject crossPromo = new GameObject("CrossPromo");
            // Created inactive so the manager starts only after its network parameters and the
            // view's UI fields are set.
            crossPromo.SetActive(false);
            CrossPromoManager manager = crossPromo.AddComponent<CrossPromoManager>();
            Set(manager, "networkParametersAndroid", new NetworkParameters { url = CROSS_PROMO_URL });
            // The view is fetched, not added: it is expected on the object once the manager is
            // there.
            CrossPromoView view = crossPromo.GetComponent<CrossPromoView>();
            view.ui.InterstitialPopup = Node(crossPromo.transform, "Interstitial", false).gameObject;
            view.ui.InterstitialTiles = Node(view.ui.InterstitialPopup.transform, "Tiles");
            view.ui.TilePrefab = Node(Node(crossPromo.transform, "Prefabs", false), "Tile").gameObject.AddComponent<TileContainer>();
            view.ui.GameDetailsPopup = Node(crossPromo.transform, "GameDetails", false).gameObject.AddComponent<GameDetailsPopup>();
            crossPromo.SetActive(true);
            return view;
        }

        protected const string CROSS_PROMO_URL = "https://crosspromo.test";

        /// <summary>
        /// Two entries; the interstitial test expects only the first, the one with status 1, to
        /// become a tile.
        /// </summary>
        protected const string CATALOGUE = "[{\"id\":\"g1\",\"name\":\"Game One\",\"status\":1,\"category\":2,\"bannerUrl\":\"" + CROSS_PROMO_URL + "/g1.png\"},"
            + "{\"id\":\"g2\",\"name\":\"Coming Soon\",\"status\":0,\"category\":2}]";

        private static DLCToggle BuildToggle(Transform parent, DLCEnum expansion)
        {
            // The node is named from the enum value, so Crossroads gives CrossroadsToggle.
            Transform node = Node(parent, expansion + "Toggle");
            DLCToggle dlc = node.gameObject.AddComponent<DLCToggle>();
            Toggle toggle = node.gameObject.AddComponent<Toggle>();
            Set(dlc, "dlcType", expansion);
            Set(dlc, "toggle", toggle);
            Set(dlc, "checkmark", Node(node, "Checkmark").gameObject.AddComponent<Image>());
            Set(dlc, "locked", Node(node, "Locked").gameObject.AddComponent<Image>());
            Set(dlc, "glow", Node(node, "Glow").gameObject.AddComponent<Image>());
            Set(dlc, "icon", Node(node, "Icon").gameObject.AddComponent<Image>());
            // The value change is routed to OnToggle here, as the Inspector event would be;
            // without it a click would flip only the Toggle.
            toggle.onValueChanged.AddListener(dlc.OnToggle);
            return dlc;
        }

        protected static IDictionary<string, object> LastEvent(string name)
        {
            // Takes the most recent event of that name; Last throws InvalidOperationException if
            // none was logged.
            return Amplitude.Instance.Events.Last(logged => logged.Name == name).Properties;
        }

        protected static PopupsController Popups
        {
            get { return PopupsController.Instance; }
        }

        protected static Transform CurrentPopup
        {
            get { return PopupAnswers.Current; }
        }

        protected static Transform PopupButton(int index)
        {
            // Transform.Find also returns inactive children, so a hidden button is still found and
            // can be checked through activeSelf; it returns null only when no child has that path.
            return CurrentPopup.Find(PopupsController.BUTTONS_NAME + "/" + PopupsController.BUTTON_NAME + index);
        }

        protected static string PopupTitle
        {
            get { return PopupAnswers.Title; }
        }
    }
}
