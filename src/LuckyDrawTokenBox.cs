/*
 * Displays a lucky-draw token count as text; Setup writes the number straight into the label.
 */
using UnityEngine;

public class LuckyDrawTokenBox : iMonoBehaviour
{
    public GameObject container_GO;
    public TextContent tokenNum_TC;

    public void Init()
    {
    }

    public void Setup(int tokenNum)
    {
        tokenNum_TC.Text = tokenNum.ToString();
    }
}
