/*
 * Computes layout values once, when the class is first used, from DeviceInfo.Instance's
 * orientation and screen size. Nearly every public field picks a portrait or a landscape value. A
 * few values are derived from the screen ratio, and some read DeviceInfo's reference size and
 * screen ratio. Static initializers run in textual order, so each field must stay declared after
 * the fields it reads; a field read before its own initializer runs would still hold zero or
 * false. The two labyrinth tables hold fixed vectors that GetHandLostPositionAndRotation looks up
 * by variant and slot.
 */
using UnityEngine;
using System.Collections.Generic;
namespace Common.MultiResolution
{
    public static class MultiResolutionConstants
    {
        /// <summary>
        /// This is the ratio at which the landscape tutorial offset peaks at -500. Any other ratio
        /// moves that offset further down.
        /// </summary>
        private static float HIGHEST_SCREEN_RATIO = 1.78f;
        /// <summary>
        /// DeviceInfo.Instance must exist before this class is first touched. Orientation is read
        /// once, so later rotations do not change any value here.
        /// </summary>
        private static bool isPortrait = DeviceInfo.Instance.Orientation == Orientation.Portrait;
        private static float screenWidth = DeviceInfo.Instance.ScreenSize.x;
        private static float screenHeight = DeviceInfo.Instance.ScreenSize.y;
        /// <summary>
        /// The width/height ratio is rounded to two decimals. For example, 1920/1080 = 1.7777 gives
        /// 1.78, 1024/768 gives 1.33, and a 1080x1920 portrait screen gives 0.56.
        /// </summary>
        private static float invertedScreenRatio = Mathf.Round(screenWidth / screenHeight * 100f) / 100f;
        
        // Custom modifier fonction
        private static float tutorialWindowIsLowerLandscapeModifier = -750 * Mathf.Pow(invertedScreenRatio - HIGHEST_SCREEN_RATIO, 2) - 500;

        // Card size
        private static readonly Vector2 LARGE_CARD_PORTRAIT = new Vector2(445f, 682f);
        private static readonly Vector2 LARGE_CARD_LANDSCAPE = new Vector2(330f, 505f);
        private static readonly Vector2 MEDIUM_CARD_PORTRAIT = new Vector2(340f, 520);
        private static readonly Vector2 MEDIUM_CARD_LANDSCAPE = new Vector2(255f, 390);
        private static readonly Vector2 SMALL_CARD_PORTRAIT = new Vector2(300f, 460);
        private static readonly Vector2 SMALL_CARD_LANDSCAPE = new Vector2(225f, 345f);

        /// <summary>
        /// Each size picks its portrait or landscape constant once. In landscape, every card size
        /// is about three quarters of its portrait size; for example, the large card goes from
        /// 445x682 to 330x505.
        /// </summary>
        public static readonly Vector2 LargeCardSize = isPortrait ? LARGE_CARD_PORTRAIT : LARGE_CARD_LANDSCAPE;
        public static readonly Vector2 MediumCardSize = isPortrait ? MEDIUM_CARD_PORTRAIT : MEDIUM_CARD_LANDSCAPE;
        public static readonly Vector2 SmallCardSize = isPortrait ? SMALL_CARD_PORTRAIT : SMALL_CARD_LANDSCAPE;

        public static readonly Vector3 MainMenuLogoModifier = isPortrait ? new Vector3(0f, -300f, 0f) : new Vector3(0f, 0f, 0f);

        // Panel generique scale modifier
        public static readonly Vector3 GenericPanelScale = new Vector3(1, 1, 1) * (isPortrait ? 1f : 0.72f);

        // Tutorial window
        public static readonly Vector3 TutorialWindowScale = new Vector3(1, 1, 1) * (isPortrait ? 1f : 0.80f);
        public static readonly Vector2 TutorialWindowOffSet = isPortrait ? new Vector2(0, 200) : new Vector2(0, 320f);
        public static readonly float TutorialWindowWidth = isPortrait ? 1280 : 1800;
        /// <summary>
        /// Only the y component moves. Portrait uses a fixed -1100, and landscape uses the
        /// ratio-dependent value computed above.
        /// </summary>
        public static readonly Vector2 TutorialWindowIsLower = new Vector2(0, isPortrait ? -1100 : tutorialWindowIsLowerLandscapeModifier);

        // Nightmare bonus gitf reward
        public static readonly Vector2 NightmareWindowSize = Vector2.Scale(DeviceInfo.Instance.REFERENCE_SCREEN_SIZE, isPortrait ? new Vector2(1f, 1.2f) : new Vector2(0.9f, 0.75f));
        public static readonly float NightmareWindowPositionModifier                        = isPortrait ? -445 : -200;
        public static readonly Vector3 NightmareComponentsScale                             = new Vector3(1, 1, 1) * (isPortrait ? 1f : 0.95f);
        public static readonly Vector3 NightmareChoicesScale                                = new Vector3(1, 1, 1) * (isPortrait ? 1f : 0.85f);
        public static readonly Vector3 NightmareArmScale                                    = isPortrait ? new Vector3(1f, 0.9f, 1f) : new Vector3(1f, 0.8f, 1f);
        public static readonly Vector2 NightmareChoicesAnchorMin                            = isPortrait ? new Vector2(0.2f, 0.36f) : new Vector2(0.15f, 0.375f);  //boundary limiting the catched sight zone
        /// <summary>
        /// In both orientations the min and max x values leave equal side margins: 0.2/0.8 in
        /// portrait and 0.15/0.85 in landscape.
        /// </summary>
        public static readonly Vector2 NightmareChoicesAnchorMax                            = isPortrait ? new Vector2(0.8f, 0.56f) : new Vector2(0.85f, 0.575f);  //boundary limiting the catched sight zone
        public static readonly Vector3 NightmareSmokeScale                                  = isPortrait ? new Vector3(1f, 1f, 1f) : new Vector3(1f, 1.4f, 1f);

        // Rally
        public static readonly Vector2 RallyChoicesAnchorMin                                = isPortrait ? new Vector2(0.2f, 0.24f) : new Vector2(0.15f, 0.25f);  //boundary limiting the catched sight zone
        public static readonly Vector2 RallyChoicesAnchorMax                                = isPortrait ? new Vector2(0.8f, 0.44f) : new Vector2(0.85f, 0.45f);  //boundary limiting the catched sight zone

        // Prophecy window
        public static readonly Vector2 ProphecyWindowSize                                   = isPortrait ? new Vector2(2000f, 950f) : new Vector2(1500f, 720f);
        /// <summary>
        /// In portrait the position comes from DeviceInfo's screen size; in landscape it comes from
        /// Unity's Screen.width and Screen.height. Both are read once, during initialization.
        /// </summary>
        public static readonly Vector2 ProphecyWindowPosition                               = isPortrait ? new Vector2(screenWidth * 0.99f, screenHeight * 0.13f) : new Vector2(Screen.width * 0.97f, Screen.height * 0.16f);
        public static readonly Vector2 ProphecySlotsAnchorMin                               = isPortrait ? new Vector2(0.05f, 0.26f) : new Vector2(0f, 0.26f);
        public static readonly Vector2 ProphecySlotsAnchorMax                               = isPortrait ? new Vector2(0.95f, 0.83f) : new Vector2(1f, 0.82f);
        /// <summary>
        /// The left padding is an int, as RectOffset-style padding is, unlike the float spacing
        /// below it.
        /// </summary>
        public static readonly int ProphecySlotsLeftPadding                                 = isPortrait ? -5 : 70;
        public static readonly float ProphecySlotsSpacing                                   = isPortrait ? 15 : 10;
        public static readonly Vector3 ProphecyLastSlotPositionModifier                     = isPortrait ? new Vector3(0f, 0f, 0f) : new Vector3(-30f, 20f, 0f);

        // Discard window & card selection
        public static readonly Vector2 DiscardWindowSize = isPortrait ? new Vector2(1700f, 2500f) : new Vector2(1100f, 1600f);
        public static readonly Vector2 DenizensFromDeckSize = isPortrait ? new Vector2(2000f, 1600) : new Vector2(2000f, 1400);
        public static readonly int DiscardCellFontSize = isPortrait ? 200 : 160;

        // Card summoning backgourn
        public static readonly float OscillatorBaseDistance = isPortrait ? 100 : 75;
        public static readonly float DropDistanceModifier = isPortrait ? 0.05f : 0.04f;
        public static readonly Vector2 SmallestDeckGlower = isPortrait ? new Vector2(1.29f, 1.09f) : new Vector2(1.33f, 1.11f);
        public static readonly Vector2 LargestDeckGlower = isPortrait ? new Vector2(1.35f, 1.15f) : new Vector2(1.38f, 1.16f);

        // Labyrinth
        public static readonly float LabyrinthModifierRatio = isPortrait ? DeviceInfo.Instance.ScreenRatio.x : DeviceInfo.Instance.ScreenRatio.y;
        
        // Root background
        public static readonly float StarsParticlesSystemRadius = isPortrait ? DeviceInfo.Instance.REFERENCE_SCREEN_SIZE.y : 1024 * invertedScreenRatio;
        public static readonly float FlyingNightmareLeftValueModifier = isPortrait ? 0.15f : 0.05f;
        public static readonly float FlyingNightmareRightValueModifier = isPortrait ? 0.55f : 0.65f;         
        /// <summary>
        /// Each range stores its lower bound in x and its upper bound in y. In every pair here, x
        /// is less than y.
        /// </summary>
        public static readonly Vector2 FirstRandomRange = isPortrait ? new Vector2(-45, 45) : new Vector2(20, 160);
        public static readonly Vector2 SecondRandomRange = isPortrait ? new Vector2(-225, -135) : new Vector2(-160, -20);

        // Landscape labyrinth sets used to fit our tiles on the screen from landscape
        // Each row contains: 1 middle top + 4 arc locations + 2 links + 1 dynamic set structure (arc 5 or middle bottom) 
        public static List<List<Vector3>> landscapePositionsAndRotation = new List<List<Vector3>>()
        {
            // Irregular set
            new List<Vector3>() {
                new Vector3(-480f, -10f, 20f),
                new Vector3(-240f, 70f, 10f),
                new Vector3(0f, 100f, 0f),
                new Vector3(240f, 70f, -10f),
                new Vector3(480f, -10f, -20f),
                new Vector3(0f, 0f, 0f),
                new Vector3(0f, 0f, 0f)
            },
            // Irregular set with fifth arc
            new List<Vector3>() {
                new Vector3(-288f, 50f, 12.5f),
                new Vector3(-96f, 80f, 5f),
                new Vector3(96f, 80f, -5f),
                new Vector3(288f, 50f, -12.5f),
                new Vector3(480f, -10f, -20f),
                new Vector3(-480f, -10f, 20f),
                new Vector3(0f, 0f, 0f)
            },
            // Almost regular set
            new List<Vector3>() {
                new Vector3(-160f, 85f, 7f),
                new Vector3(0f, 100f, 0f),
                new Vector3(160f, 85f, -7f),
                new Vector3(320f, 50f, -13),
                new Vector3(480f, -10f, -20f),
                new Vector3(-320f, 50f, 13f),
                new Vector3(-480f, -10f, 20f)
            }
        };

        // Portrait labyrinth sets
        // Each row contains: 1 middle top + 4 arc locations + 2 links + 1 dynamic set structure (arc 5 or middle bottom) 
        public static List<List<Vector3>> portraitPositionsAndRotation = new List<List<Vector3>>()
        {
            // Irregular set
            new List<Vector3>() {
                new Vector3(-540f, -10f, 20f),
                new Vector3(-280f, 80f, 10f),
                new Vector3(0f, 120f, 0f),
                new Vector3(280f, 80f, -10f),
                new Vector3(540f, -10f, -20f),
                new Vector3(0f, 0f, 0f),
                new Vector3(0f, 0f, 0f)
            },
            // Irregular set with fifth arc
            new List<Vector3>() {
                new Vector3(-320f, 50f, 12.5f),
                new Vector3(-110f, 90f, 5f),
                new Vector3(110f, 90f, -5f),
                new Vector3(320f, 55f, -12.5f),
                new Vector3(500f, -10f, -20f),
                new Vector3(-500f, -10f, 20f),
                new Vector3(0f, 0f, 0f)
            },
            // Almost regular set
            new List<Vector3>() {
                new Vector3(-190f, 90f, 7f),
                new Vector3(0f, 120f, 0f),
                new Vector3(190f, 90f, -7f),
                new Vector3(350f, 55f, -13f),
                new Vector3(500f, -10f, -20f),
                new Vector3(-350f, 55f, 13f),
                new Vector3(-500f, -10f, 20f)
            }
        };

        // Get the positions and rotations of X arms when they are removed with a labyrinth mod
        public static Vector3 GetHandLostPositionAndRotation(int variant, int slot)
        {
            // Variant must be 0–2 and slot 0–6, or the List indexer throws
            // ArgumentOutOfRangeException. For example, (2, 1) in portrait returns (0,120,0).
            return isPortrait 
                ? portraitPositionsAndRotation[variant][slot]
                : landscapePositionsAndRotation[variant][slot];
        }
    }
}
