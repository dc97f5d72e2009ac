/*
 * Shows a score and animates changes to it. UpdateScore clones a template label showing the signed
 * difference, flies it up from below onto the number while fading it in and out, then sets the new
 * value and punches the number's scale. SetScore changes the value at once with no animation.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ScoreCounter : MonoBehaviour
{
    [SerializeField] private Text scoreNumber;
    [SerializeField] private Text scoreUpdate;
    private int currentNumber;

    private const float FLY_DURATION = 1.0f;
    private const float FLY_DISTANCE = 300f;

    private const float PUNCH_DURATION = 0.5f;
    private const float PUNCH_POWER = 0.025f;

    public void SetScore(int value)
    {
        currentNumber = value;
        scoreNumber.text = currentNumber.ToString();
    }

    public void UpdateScore(int value)
    {
        // currentNumber changes only when the flight ends, so two calls within one second both
        // measure from the old value. Starting at 10, UpdateScore(15) shows +5, and a quick
        // UpdateScore(20) after it shows +10.
        int difference = value - currentNumber;
        if (difference != 0)
        {
            GameObject newScoreUpdate = Instantiate(scoreUpdate.gameObject);
            Text newScoreText = newScoreUpdate.GetComponent<Text>();
            // A negative difference is negated so the minus sign is written once: -3 shows as
            // "-3", not "--3".
            newScoreText.text = (difference > 0) ? string.Format("+{0}", difference) : string.Format("-{0}", -difference);
            Color color = (difference > 0) ? Color.green : Color.red;
            color.a = 0f;
            newScoreText.color = color;
            newScoreUpdate.transform.SetParent(scoreNumber.transform);
            newScoreUpdate.transform.localScale = Vector3.one;
            newScoreUpdate.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, -FLY_DISTANCE, 0);

            newScoreUpdate.SetActive(true);
            // Fades in over 0.5 seconds, then out over 0.5, so the label is transparent again just
            // as the 1-second flight ends.
            DOTween.To(() => newScoreText.color.a, (a) => {
                Color fadeInColor = newScoreText.color;
                fadeInColor.a = a;
                newScoreText.color = fadeInColor;
                }, 1, PUNCH_DURATION).OnComplete(
                () =>
                {
                    DOTween.To(() => newScoreText.color.a, (a) => {
                        Color fadeOutColor = newScoreText.color;
                        fadeOutColor.a = a;
                        newScoreText.color = fadeOutColor;
                    }, 0, PUNCH_DURATION);
                });
            newScoreUpdate.transform.DOLocalMoveY(0f, FLY_DURATION).OnComplete(
                () =>
                {
                    SetScore(value);
                    scoreNumber.transform.DOPunchScale(new Vector3(PUNCH_POWER, PUNCH_POWER, 0f), PUNCH_DURATION);
                    Destroy(newScoreUpdate);
                });
        }
    }
}
