using UnityEngine;

/// <summary>
/// The row of page dots under a pager: the dot of the current page is lit.
/// </summary>
public class Dots : MonoBehaviour {

    public tk2dSprite[] dots;

    //页数从1开始
    public void SetDotPosition(int page)
    {
        for (int i = 0; i < dots.Length; i++)
        {
            dots[i].SetSprite(i == page - 1 ? "dot_on" : "dot_off");
        }
    }
}
