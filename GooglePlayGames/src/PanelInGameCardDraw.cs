/*
 * Shows one card on a default card display and plays a draw, grave or use animation on it by clip
 * name.
 */
using UnityEngine;

public class PanelInGameCardDraw : MonoBehaviour {

    public UIObjectDefaultCard uiobjDefaultCard;
    public Animation ani;

    public void SetCard(CardInfo cardInfo, bool isDraw)
    {
        if(isDraw == true)
        {
            ActiveAnimation.Play(ani, "HandCardDraw", AnimationOrTween.Direction.Forward);
        }
        else
        {
            ActiveAnimation.Play(ani, "HandCardGrave", AnimationOrTween.Direction.Forward);
        }

        uiobjDefaultCard.SetData(cardInfo);
    }

    public void HandCardUser(CardInfo cardInfo)
    {
        ActiveAnimation.Play(ani, "HandCardUse", AnimationOrTween.Direction.Forward);
        uiobjDefaultCard.SetData(cardInfo);
    }

    /// <summary>
    /// Looks up the Animation component if none is assigned. Returns the length of its default
    /// clip, which need not be the clip last played by name.
    /// </summary>
    public float aniTime
    {
        get
        {
            if (ani == null)
            {
                ani = GetComponent<Animation>();
            }

            return ani.clip.length;
        }
    }
}
