/*
 * Keeps the on-screen deck, nightmare, dead-end and score counters in step with game events. Awake
 * subscribes each handler to a GameEventManager event, and OnDestroy removes the same set.
 * Absolute-count events overwrite a counter, and increment events move it by one. Deck changes are
 * also sent on as an under-deck update, and each deck increment plays a drop animation from a copy
 * of the counter.
 */
using UnityEngine;
using UnityEngine.UI;
using Game.GameCommon;
using Common.MultiResolution;

namespace Game.Controllers {
    public class GameInfoController : MonoBehaviour {
        #region Serialized Member Fields
        /// <summary>
        /// Most handlers null-check these, so a scene can leave a counter unassigned.
        /// </summary>
        [SerializeField] Counter m_deckCounter;
        [SerializeField] Counter m_nightmareCounter;

        [SerializeField] Counter m_deadEndCounter;
        [SerializeField] ScoreCounter m_scoreCounter;
        [SerializeField] Image m_onirimLogo;
        #endregion

        #region Lifecycle Methods
        void Awake() {
            GameEventManager.OnDeckCount += OnDeckCount;
            GameEventManager.OnIncrementDeckCount += OnIncrementDeckCount;

            GameEventManager.OnNightmareCount += OnNightmareCount;
            GameEventManager.OnIncrementNightmareCount += OnIncrementNightmareCount;

            GameEventManager.OnShowDeadEndCount += OnShowDeadEndCount;
            GameEventManager.OnDeadEndCount += OnDeadEndCount;
            GameEventManager.OnIncrementDeadEndCount += OnIncrementDeadEndCount;

            GameEventManager.OnGameIsUnwinnable += OnGameIsUnwinnable;

            GameEventManager.OnScoreCount += OnScoreCount;
        }
        #endregion

        #region Private Methods
        void OnDestroy() {
            GameEventManager.OnDeckCount -= OnDeckCount;
            GameEventManager.OnIncrementDeckCount -= OnIncrementDeckCount;

            GameEventManager.OnNightmareCount -= OnNightmareCount;
            GameEventManager.OnIncrementNightmareCount -= OnIncrementNightmareCount;

            GameEventManager.OnShowDeadEndCount -= OnShowDeadEndCount;
            GameEventManager.OnDeadEndCount -= OnDeadEndCount;
            GameEventManager.OnIncrementDeadEndCount -= OnIncrementDeadEndCount;

            GameEventManager.OnGameIsUnwinnable -= OnGameIsUnwinnable;

            GameEventManager.OnScoreCount -= OnScoreCount;
        }

        void OnDeckCount(int count) {
            // Acts only when the value changes, so a repeated count sends no under-deck update.
            if (m_deckCounter != null && m_deckCounter.GetValue() != count) {
                m_deckCounter.SetValue(count);
                GameEventManager.DispatchUpdateUnderDeck(count);
            }
        }

        void OnIncrementDeckCount(bool increment) {
            // Example: a deck of 20 with increment false becomes 19. Then 19 is sent as the
            // under-deck update, and a drop animation of -1 is played.
            int changeInValue = increment ? 1 : -1;
            int count = m_deckCounter.GetValue() + changeInValue;

            m_deckCounter.SetValue(count);
            GameEventManager.DispatchUpdateUnderDeck(count);
            IncrementDeckCount(changeInValue);
        }
        
        void OnNightmareCount(int count) {
            if (m_nightmareCounter != null) {
                m_nightmareCounter.SetValue(count);
            }
        }

        void OnIncrementNightmareCount(bool increment) {
            if (m_nightmareCounter != null) {
                int changeInValue = increment ? 1 : -1;
                m_nightmareCounter.SetValue(m_nightmareCounter.GetValue() + changeInValue);
            }
        }

        void OnShowDeadEndCount(bool show) {
            if (m_deadEndCounter != null) {
                // Toggles the counter's parent, so its whole container appears or disappears, not
                // just the number.
                m_deadEndCounter.transform.parent.gameObject.SetActive(show);
            }
        }

        void OnDeadEndCount(int count) {
            if (m_deadEndCounter != null) {
                m_deadEndCounter.SetValue(count);
            }
        }

        void OnIncrementDeadEndCount(bool increment) {
            if (m_deadEndCounter != null) {
                int changeInValue = increment ? 1 : -1;
                m_deadEndCounter.SetValue(m_deadEndCounter.GetValue() + changeInValue);
            }
        }

        void OnScoreCount(int count, bool animated) {
            // Scores are shown only in score-attack games; other modes ignore the event.
            if (m_scoreCounter != null && Common.GameSettings.Instance.IsScoreAttack) {
                if (animated) {
                    // animated picks between an animated change (UpdateScore) and setting the
                    // value at once (SetScore).
                    m_scoreCounter.UpdateScore(count);
                } else {
                    m_scoreCounter.SetScore(count);
                }
            }
        }

        void OnGameIsUnwinnable() {
            m_onirimLogo.color = Color.red;
        }

        void IncrementDeckCount(int value) {
            // The copy of the counter runs the drop animation. The drop distance is the screen
            // height times the multi-resolution modifier, so it scales with the device.
            Transform incrementer = Instantiate(m_deckCounter.gameObject).transform;
            incrementer.GetComponent<Counter>().StartCounterDropAnimation(m_deckCounter, value, Common.DeviceInfo.Instance.ScreenSize.y * MultiResolutionConstants.DropDistanceModifier);
        }
        #endregion
    }
}
