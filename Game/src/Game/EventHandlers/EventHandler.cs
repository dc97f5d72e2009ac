using System.Collections;
using Common.Sound;
using Game.GameCommon;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every game-scene event handler. A handler is built for one queued event, runs through
/// Execute and Update, calls EventHandled once its work is done, and is then disposed. Coroutines
/// run on the MonoBehaviour whose StartCoroutine was handed to the constructor.
/// </summary>
public abstract class EventHandler {
    public delegate void EventHandledDelegate();
    public delegate Coroutine StartCoroutineDelegate(IEnumerator routine);

    /// <summary>
    /// sin 45°: the y of a rotation quaternion about the y axis passes it when the card turns past
    /// 90°, which is when the other side of the card comes into view.
    /// </summary>
    protected const float ROTATION_MAGIC_VALUE = 0.7071068f;
    protected const float SHOW_CARD_BACK_TIME = 0.2f;

    protected EventHandledDelegate EventHandled;

    private readonly StartCoroutineDelegate m_startCoroutine;

    protected EventHandler(StartCoroutineDelegate startCoroutine) {
        this.m_startCoroutine = startCoroutine;
    }

    public abstract void Execute(EventHandledDelegate eventHandledDelegate);

    public abstract void Update();

    public virtual void Dispose() {
    }

    protected Coroutine StartCoroutine(IEnumerator routine) {
        return this.m_startCoroutine(routine);
    }

    /// <summary>
    /// Flies the card onto the destination's position, rotation and size, then puts it under
    /// newParent, or under the destination when no parent is given.
    /// </summary>
    protected IEnumerator MoveCardToDestination(Transform card, Transform destination, float animTime, Transform newParent = null) {
        Vector3 startPosition = card.position;
        Quaternion startRotation = card.rotation;
        RectTransform cardRect = card.GetComponent<RectTransform>();
        Vector2 startSize = cardRect.rect.size;
        Vector2 endSize = destination.GetComponent<RectTransform>().rect.size;

        float startTime = Time.time;
        while ((Time.time - startTime) <= AnimationSpeedManager.GetModifiedTime(animTime)) {
            float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(animTime);
            card.position = Vector3.Lerp(startPosition, destination.position, timeValue);
            card.rotation = Quaternion.Lerp(startRotation, destination.rotation, timeValue);
            cardRect.sizeDelta = Vector2.Lerp(startSize, endSize, timeValue);
            yield return null;
        }
        card.position = destination.position;
        card.rotation = destination.rotation;
        cardRect.sizeDelta = endSize;

        card.SetParent(newParent != null ? newParent : destination);
    }

    /// <summary>
    /// Turns the card, which lies on the deck as its parent, face down and leaves it there for the
    /// given time. The last card of the deck also hides the deck image; MoveCardOnDeck shows it
    /// again when a card comes back.
    /// </summary>
    protected IEnumerator ShowCardBackOnDeck(Transform card, bool isLastCard, float time) {
        card.rotation = Quaternion.Euler(0f, 180f, 0f);
        card.GetComponent<Image>().sprite = ResourcesManager.Instance.GetSpriteByName("CardBackReversed");
        if (isLastCard) {
            card.parent.GetComponent<Image>().color = Color.clear;
        }

        float startTime = Time.time;
        while ((Time.time - startTime) <= AnimationSpeedManager.GetModifiedTime(time)) {
            yield return null;
        }
    }

    /// <summary>
    /// Draws the card, which lies on the deck as its parent: it shows its back there, leaves the
    /// deck counters, and starts turning face up as the draw sound plays. The caller then flies it
    /// on.
    /// </summary>
    protected IEnumerator DrawFromDeck(Transform card, bool isLastCard, SoundId drawSound) {
        Sprite front = card.GetComponent<Image>().sprite;
        yield return this.StartCoroutine(this.ShowCardBackOnDeck(card, isLastCard, SHOW_CARD_BACK_TIME));

        GameEventManager.DispatchIncrementDeckCount(false);
        if (CardHelper.IsNightmare(card)) {
            GameEventManager.DispatchIncrementNightmareCount(false);
        }
        if (CardHelper.IsDeadEnd(card)) {
            GameEventManager.DispatchIncrementDeadEndCount(false);
        }

        SoundManager.Instance.PlaySound(drawSound);
        this.StartCoroutine(this.SwitchCardSideToFront(card, front));
    }

    /// <summary>
    /// Waits until the turning card has passed 90° back toward the front, then shows the front.
    /// </summary>
    protected IEnumerator SwitchCardSideToFront(Transform card, Sprite front) {
        while (card != null && card.rotation.y > ROTATION_MAGIC_VALUE) {
            yield return null;
        }
        if (card != null) {
            card.GetComponent<Image>().sprite = front;
        }
    }
}
