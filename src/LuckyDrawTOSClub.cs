/*
 * Shows this element only while the user's club status is free trial or subscribed, and hides it
 * otherwise. When isUsed is true it also shows the used label and greys out every sprite listed in
 * sprNeedFade.
 */
using UnityEngine;

public class LuckyDrawTOSClub : iMonoBehaviour
{
    public tk2dSprite[] sprNeedFade;
    public TextContent usedTxt;

    public void Setup(bool isUsed)
    {
        // Only these two statuses count as active; any other status takes the else branch and
        // hides the element.
        if (Game.runtimeData.user.tosClub.status == TOSClub.SubscriptionStatus.FreeTrial || Game.runtimeData.user.tosClub.status == TOSClub.SubscriptionStatus.Subscribed)
        {
            gameObject.SetActive(true);
            if (isUsed)
            {
                usedTxt.gameObject.SetActive(true);
                for (int i = 0; i < sprNeedFade.Length; i++)
                {
                    sprNeedFade[i].color = Color.gray;
                }
            }
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
