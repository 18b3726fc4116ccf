/*
 * Leader card view whose SetData only forwards to the default card base.
 */
using UnityEngine;

public class PanelQuickRoomLeader : UIObjectDefaultCard
{

    public override void SetData(CardInfo cardInfo)
    {
        base.SetData(cardInfo);
    }

    public void CardAlpa(float alpha)
    {
    }
}
