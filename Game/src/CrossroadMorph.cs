/*
 * Shows a card's colour frame and cross-fades it to a new colour. Init sets the main frame from
 * the card's current colour and hides the secondary frame. Morph shows the secondary frame in the
 * new colour and fades it in over one second, then fades the main frame out over one second. The
 * main frame then takes the new sprite and colour, and the secondary frame is hidden again.
 * Crossroad uses the rainbow sprite; every other colour uses the plain sprite tinted by
 * CardHelper.
 */
using DG.Tweening;
using Game.GameCommon;
using UnityEngine;
using UnityEngine.UI;

public class CrossroadMorph : MonoBehaviour {
    [SerializeField]
    private Image frame = null;

    [SerializeField]
    private Image secondaryFrame = null;

    [SerializeField]
    private Image symbol = null;

    [SerializeField]
    private Sprite colorFrame = null;

    [SerializeField]
    private Sprite rainbowFrame = null;

    public void Init(Logic.Card card) {
        this.frame.sprite = card.CurrentColor == Game.GameCommon.CardColor.Crossroad ? this.rainbowFrame : this.colorFrame;
        this.frame.color = CardHelper.CardColorToBGColor(card.CurrentColor);
        this.secondaryFrame.gameObject.SetActive(false);
    }

    public void Morph(Game.GameCommon.CardColor color) {
        this.secondaryFrame.gameObject.SetActive(true);
        this.secondaryFrame.sprite = color == Game.GameCommon.CardColor.Crossroad ? this.rainbowFrame : this.colorFrame;
        Color transparentColor = CardHelper.CardColorToBGColor(color);
        Color bgColor = CardHelper.CardColorToBGColor(color);
        // The secondary frame starts fully transparent so that DOFade to 1 reveals it over the
        // main frame, which is still visible; bgColor keeps the unmodified copy for the main frame
        // at the end.
        transparentColor.a = 0f;
        this.secondaryFrame.color = transparentColor;
        this.secondaryFrame.DOFade(1f, 1f).OnComplete(() => {
            this.frame.DOFade(0f, 1f).OnComplete(() => {
                // The main frame ends on the same sprite the secondary frame used for the new colour.
                this.frame.sprite = color == Game.GameCommon.CardColor.Crossroad ? this.rainbowFrame : this.colorFrame;
                // Assigning bgColor also replaces the zero alpha left by the main frame's fade
                // with bgColor's own alpha.
                this.frame.color = bgColor;
                this.secondaryFrame.gameObject.SetActive(false);
            });
        });
    }

    /// <summary>
    /// Only the main frame and the symbol are toggled; the secondary frame's state is left as it
    /// is.
    /// </summary>
    public void DisableChildren() {
        this.frame.gameObject.SetActive(false);
        this.symbol.gameObject.SetActive(false);
    }

    public void EnableChildren() {
        this.frame.gameObject.SetActive(true);
        this.symbol.gameObject.SetActive(true);
    }
}
