using System.Collections.Generic;
using Game.GameCommon;
using UnityEngine;

namespace Game.EventHandlers {
    /// <summary>
    /// Lets the player choose which door a series opens from the deck: the last card of the series
    /// is dragged onto the Door to the Oniverse, onto the door of the series colour, or onto a door
    /// that only Chromatic Chaos allows; the rallied Chromatic Chaos cards glow while such a door is
    /// offered. The chosen door and the series colour go to the game. The event ends once the
    /// window is closed.
    /// </summary>
    public class UnlockWithDeckOniverseHandler : DoorChoiceWindowHandler<UnlockChoiceWithDeckOniverseDraggable> {
        private DenizenPanelController m_denizenPanel;
        private List<Transform> m_chromaticChaosCards;
        private bool m_hasChromaticDoors;

        public UnlockWithDeckOniverseHandler(Canvas canvas,
                                                DenizenPanelController denizenPanel,
                                                List<CardId> topThree,
                                                CardColor seriesColor,
                                                List<CardColor> chromaticColors,
                                                StartCoroutineDelegate startCoroutine)
                                                    : base(canvas, startCoroutine) {
            this.m_denizenPanel = denizenPanel;

            this.m_chromaticChaosCards = this.m_denizenPanel.GetCardTransformsOfType(CardType.ChromaticChaos);
            this.m_denizenPanel.Defocus();

            this.CreateWindow(topThree, seriesColor, chromaticColors);

            GameEventManager.OnChoseWithDeckOniverseUnlock += this.OnChoseWithDeckOniverseUnlock;
        }

        public override void Dispose() {
            GameEventManager.OnChoseWithDeckOniverseUnlock -= this.OnChoseWithDeckOniverseUnlock;
        }

        /// <summary>
        /// The window's door element is the door of the series colour, and stays among the doors;
        /// each chromatic colour gets a clone of it. The Oniverse element stands for the Door to
        /// the Oniverse. The window starts hidden.
        /// </summary>
        private void CreateWindow(List<CardId> topThree, CardColor seriesColor, List<CardColor> chromaticColors) {
            UnlockWithDeckOniverseWindow window = this.InstantiateWindow("UnlockWithDeckOniverseWindow").GetComponent<UnlockWithDeckOniverseWindow>();
            this.SetArrows(window.leftArrow, window.rightArrow);

            window.oniverseElement.gameObject.AddComponent<CardIdentity>().Identity = new CardId(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse);

            window.doorsElement.gameObject.AddComponent<CardIdentity>();
            this.SetDoor(window.doorsElement, window.doorSprites, seriesColor);
            foreach (CardColor color in chromaticColors) {
                this.AddDoor(window.doorsElement, window.doorsParent, window.doorSprites, color);
            }
            this.m_hasChromaticDoors = chromaticColors.Count > 0;

            this.SpawnCard(topThree, window.cardElement);
        }

        protected override void OnWindowShown() {
            if (this.m_hasChromaticDoors) {
                this.m_denizenPanel.Show();
                foreach (Transform chromaticChaos in this.m_chromaticChaosCards) {
                    Glower.Spawn(chromaticChaos, GlowerType.DenizenChromaticChaos);
                }
            }
        }

        private void OnChoseWithDeckOniverseUnlock(CardColor unlockColor, CardColor matchColor) {
            Glower.ClearGlowers();

            GameEventManager.DispatchUnlockWithDeckOniverseConfirm(unlockColor, matchColor);

            this.CloseWindow();
        }
    }
}
