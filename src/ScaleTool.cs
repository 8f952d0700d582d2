/*
 * Runs a HOTween scale tween on this object's own transform. The tween starts once in Start and
 * runs on HOTween's time-scale-independent update, so it keeps playing while Time.timeScale is 0.
 * isRandom takes precedence: it loops forever after a random 1–3 second delay and ignores isLoop
 * and dalayTime. Otherwise isLoop chooses between an endless loop and a single pass after
 * dalayTime.
 */
using UnityEngine;
using Holoville.HOTween;

public class ScaleTool : MonoBehaviour {

    private Transform mTransform;

    public Vector3 targetScale = new Vector3(1.05f, 0.95f, 1f);
    public float durationTime = 0.8f;

    public bool isLoop = true;
    public LoopType loopType = LoopType.Yoyo;

    public EaseType easeType;

    public float dalayTime;
    public bool isRandom;

	void Awake () {
        mTransform = gameObject.transform;

        
	}
	
    void Start()
    {
        if (isRandom)
        {
            // Loops(-1, ...) repeats without end, and with Yoyo each cycle scales out to
            // targetScale and back again.
            HOTween.To(mTransform, durationTime, new TweenParms()
            .Prop("localScale", targetScale)
            .Loops(-1, loopType)
            .Ease(easeType)
            .Delay(Random.Range(1f, 3f))
            .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        else if (isLoop)
        {
            HOTween.To(mTransform, durationTime, new TweenParms()
            .Prop("localScale", targetScale)
            .Loops(-1, loopType)
            .Ease(easeType)
            .Delay(dalayTime)
            .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        else
        {
            HOTween.To(mTransform, durationTime, new TweenParms()
            .Prop("localScale", targetScale)
            .Ease(easeType)
            .Delay(dalayTime)
            .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        
    }

    /// <summary>
    /// Schedules itself again from OnComplete, so each pass waits a fresh random 1–3 second delay.
    /// </summary>
    void ScaleAfterRandomDelay() { 
        HOTween.To(mTransform, durationTime, new TweenParms()
            .Prop("localScale", targetScale)
            .Ease(easeType)
            .Delay(UnityEngine.Random.Range(1f, 3f))
            .UpdateType(UpdateType.TimeScaleIndependentUpdate)
            .OnComplete(ScaleAfterRandomDelay));
    }

    
}
