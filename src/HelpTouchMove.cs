/*
 * Turns a horizontal mouse or touch drag into a one-page slide of the help pages. While isActive
 * is set and no slide is running, a drag of more than sensitivity world units starts an 8-unit
 * linear HOTween move, changes page and updates the Dots indicator. isMove blocks input until
 * MoveComplete runs at the end of the tween, and clearing isTouching makes each press trigger at
 * most one slide. Help toggles isActive so only the visible page set reacts.
 */
using UnityEngine;
using Holoville.HOTween;

public class HelpTouchMove : MonoBehaviour
{

    private Transform mTransform;

    [Header("滑动的灵敏度")]
    public float sensitivity = 0.5f;
    [Header("面板数")]
    public int leveWeightNum = 4;
    [Header("移动时间")]
    public float moveTime = 1f;

    public Dots dot;

    public bool isActive;

    /// <summary>
    /// A 1-based page index that follows the 8-unit page spacing. It starts at 1 and is shown on
    /// the dots in Awake.
    /// </summary>
    private int page = 1;
    private bool isTouching;
    private Vector3 firstTouchPosition;

    private bool isMove = false;

    // Use this for initialization
    void Awake()
    {
        mTransform = gameObject.transform;

        dot.SetDotPosition(page);
    }

    // Update is called once per frame
    void Update()
    {
        if (!isMove && isActive)
        {
            TouchMove();
        }
    }

    #region 左右滑动，查看关卡

    //鼠标左右滑动
    void TouchMove()
    {
        // 获取触控位置信息，并使其可以移动（left和rigt代表背景的两端）  

        if (Input.GetMouseButtonDown(0) && isTouching == false)
        {
           

            //因为它跟翻页是叠加在一起的
            if (Camera.main.ScreenToWorldPoint(Input.mousePosition).y < 1.6f)
            {
                isTouching = true;
                firstTouchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            }
            
        }

        if (Input.GetMouseButton(0) && isTouching == true)
        {
            // Start position minus current position, so dragging left gives a positive x and moves
            // on to the next page.
            Vector3 move = firstTouchPosition - Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (move.x > sensitivity)//left  
            {
                //左边界
                if (mTransform.position.x > -8 * (leveWeightNum - 1))//mansion background不可以再向左滑了  
                {
                    MyLog.Log("left");
                    isTouching = false;

                    // A relative move of -8 on x. The boundary check reads the current position,
                    // so it relies on slides never overlapping, which isMove ensures.
                    HOTween.To(mTransform, moveTime,
                                        new TweenParms().Prop("position", new Vector3(-8, 0, 0), true)
                                        .OnComplete(MoveComplete)
                                        .Ease(EaseType.Linear));


                    isMove = true;
                    page += 1;
                }
            }
            else if (move.x < -sensitivity)//rigt  
            {
                //右边界
                if (mTransform.position.x < 0)
                {
                    MyLog.Log("right");
                    isTouching = false;

                    HOTween.To(mTransform, moveTime,
                                        new TweenParms().Prop("position", new Vector3(8, 0, 0), true)
                                        .OnComplete(MoveComplete)
                                        .Ease(EaseType.Linear));


                    isMove = true;
                    page -= 1;
                }
            }

            //设置点的移动
            dot.SetDotPosition(page);
        }

        if (Input.GetMouseButtonUp(0))
        {
            isTouching = false;
        }
    }

    #endregion

    private void MoveComplete() {
        isMove = false;
    }
}
