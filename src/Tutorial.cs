/*
 * Runs a one-time tower tutorial. If the "IsTutorial" preference exists, Awake deactivates the
 * object; otherwise it disables the listed buttons and shrinks every arrow except the first.
 * Step01 runs from Start. Step02 to Step04 each show arrow[n] and destroy arrow[n-1], so they must
 * be called in order. Step05 re-enables input and then chains timed fades through ShowTip03 to
 * DestroySelf.
 */
using UnityEngine;
using Holoville.HOTween;

public class Tutorial : MonoBehaviour {
	public tk2dUIItem[] notPressItems;//还没有完成build时,要注销的UIButton
	public GameObject[] arrow;//引导箭头
	public tk2dTextMesh describe;//用于描述当前要做的事情
	public tk2dUIItem buildingPoint;

	public tk2dSprite arrowTemp01;
	public tk2dSprite diBanTemp01;
	public tk2dTextMesh introduceTextTemp01;

	public tk2dSprite arrowTemp02;
	public tk2dSprite diBanTemp02;
	public tk2dTextMesh introduceTextTemp02;

	public GameObject tip01;
	public GameObject tip02;
	public GameObject tip03;
	
	private Tutorial(){}
	private static Tutorial single = null;
	/// <summary>
	/// Gets the instance.获取引导实例
	/// </summary>
	/// <returns>The instance.</returns>
	public static Tutorial GetInstance(){ 
		return single;
	}
	// Use this for initialization
	void Awake () 
	{
		// Nothing in this class writes the "IsTutorial" key, so skipping depends on code elsewhere
		// setting it.
		if(PlayerPrefs.HasKey("IsTutorial"))
		{
			gameObject.SetActive(false);
		}
		else
		{
			int count = notPressItems.Length;
			for(int i = 0; i < count; i ++)
			{
				notPressItems[i].enabled = false;
			}
			
			count = arrow.Length;
			// Index 0 is left visible because Step01 animates it first; each later arrow reappears
			// when its step sets its scale back to one.
			for(int i = 1; i < count; i ++)
			{
				arrow[i].transform.localScale = Vector3.zero;
			}

			tip02.transform.localScale = Vector3.zero;
			tip03.transform.localScale = Vector3.zero;
		}

		// single is assigned even when the object has just deactivated itself, so GetInstance can
		// return an inactive tutorial.
		if(single == null){
			single = this ;
		} 
	}
	
	void Start () {
		Step01();
	}

	void SetDescribe(string str)
	{
		describe.text = str;
	}

	/// <summary>
	/// 放置防御塔引导箭头
	/// </summary>
	public void Step01()
	{
		SetDescribe("Tap the strategic points to build the towers.");
		// Since tan(-45°) is -1, the relative offset is (-0.1, 0.1), and the arrow bobs along that
		// diagonal and back every second, endlessly.
		HOTween.To(arrow[0].transform, 1f,
			new TweenParms()
			.Prop("position",new Vector3((0.1f / Mathf.Tan(-45f * Mathf.Deg2Rad)),0.1f,0f),true)
			.Loops(-1,LoopType.Yoyo)
			.Ease(EaseType.Linear));
	}
	
	/// <summary>
	/// 选择防御塔引导箭头
	/// </summary>
	public void Step02()
	{
		SetDescribe("Choose the tower you want to build.");
		arrow[1].transform.localScale = Vector3.one;
		
		// Same bob as Step01 but with y negated, giving (-0.1, -0.1).
		HOTween.To(arrow[1].transform, 1f,
			new TweenParms()
			.Prop("position",new Vector3((0.1f / Mathf.Tan(-45f * Mathf.Deg2Rad)),-0.1f,0f),true)
			.Loops(-1,LoopType.Yoyo)
			.Ease(EaseType.Linear));
		
		Destroy(arrow[0]);
		// The building point stays disabled until Step05 turns it back on.
		buildingPoint.enabled = false;
	}
	
	/// <summary>
	/// 选择进化防御塔引导箭头
	/// </summary>
	public void Step03()
	{
		SetDescribe("Tap the tower to see the upgrades.");
		arrow[2].transform.localScale = Vector3.one;
		HOTween.To(arrow[2].transform, 1f,
			new TweenParms()
			.Prop("position",new Vector3((0.1f / Mathf.Tan(-45f * Mathf.Deg2Rad)),0.1f,0f),true)
			.Loops(-1,LoopType.Yoyo)
			.Ease(EaseType.Linear));
		
		Destroy(arrow[1]);
	}
	
	/// <summary>
	/// 点击进化防御塔引导箭头
	/// </summary>
	public void Step04()
	{
		SetDescribe("Tap to upgrade your tower.");
		arrow[3].transform.localScale = Vector3.one ;
		HOTween.To(arrow[3].transform, 1f,
			new TweenParms()
			.Prop("position",new Vector3((0.1f / Mathf.Tan(-45f * Mathf.Deg2Rad)),0.1f,0f),true)
			.Loops(-1,LoopType.Yoyo)
			.Ease(EaseType.Linear));
		
		Destroy(arrow[2]);
	}
	
	/// <summary>
	/// 删除所有引导
	/// </summary>
	public void Step05()
	{
		Destroy(arrow[3]);
		Destroy(tip01);
		int count = notPressItems.Length;
		for(int i = 0; i < count; i ++)
		{
			// The check skips entries that are null or destroyed, which Unity's bool conversion
			// treats as false.
			if(notPressItems[i])
			{
				notPressItems[i].enabled = true;
			}
		}
		buildingPoint.enabled = true;
		tip02.transform.localScale = Vector3.one ;
		ChangeColor(arrowTemp01);
		ChangeColor(diBanTemp01);
		// The two sprites and this text each wait two seconds and then fade to transparent over
		// one; only the text's tween continues to ShowTip03.
		HOTween.To(introduceTextTemp01, 1f,new TweenParms().Prop("color",new Color(1,1,1,0)).Delay(2).OnComplete(ShowTip03));
	}

	private void ShowTip03()
	{
		tip03.transform.localScale = Vector3.one ;
		ChangeColor(arrowTemp02);
		ChangeColor(diBanTemp02);
		// This final fade ends by destroying the whole tutorial object.
		HOTween.To(introduceTextTemp02, 1f,new TweenParms().Prop("color",new Color(1,1,1,0)).OnComplete(DestroySelf).Delay(2));
	}

	private void ChangeColor(tk2dSprite sp)
	{
		HOTween.To(sp, 1f,new TweenParms().Prop("color",new Color(1,1,1,0)).Delay(2));
	}

	private void DestroySelf()
	{
		Destroy(gameObject);
	}
}
