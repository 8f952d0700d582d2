/*
 * Plays a hard-mode reveal only the first time, recorded by the "HardAc" key, and otherwise
 * destroys itself at once. The steps chain through OnComplete: the hills slide to y −2.4, the tree
 * enters from x −9 to −4, and then the ghost eye pulses forever while the hard-mode button shrinks
 * from ten times to normal scale. One second later this object is destroyed.
 */
using UnityEngine;
using Holoville.HOTween;
public class HardAc : MonoBehaviour {

	public GameObject hill1;
    public GameObject hill2;
    public GameObject tree;
    public GameObject ghostEye;

    public GameObject hardModeBtn;

	// Use this for initialization
	void Start () {
        if (!PlayerPrefs.HasKey("HardAc"))
        {
            PlayerPrefs.SetInt("HardAc", 1);
            Show_activeAni();
        }
        else
            Destroy(gameObject);
	}
	
    public void Show_activeAni()
    {
        HOTween.To(hill1.transform, 1, new TweenParms()
            .Prop("position", new Vector3(0, -2.4f, 0)));
        // The second hill starts half a second after the first, and only its tween starts the next
        // step.
        HOTween.To(hill2.transform, 1, new TweenParms()
            .Prop("position", new Vector3(0, -2.4f, 0))
            .Delay(0.5f)
            .OnComplete(HillMoveFinished));
    }

    void HillMoveFinished()
    {
        tree.transform.localScale = Vector3.one;
        tree.transform.position = new Vector3(-9f,0, 0);
        HOTween.To(tree.transform, 1, new TweenParms().Prop("position", new Vector3(-4, 0, 0))
                .OnComplete(TreeMoveFinished));
    }

    void TreeMoveFinished()
    {
        //眼睛亮起
        HOTween.To(ghostEye.GetComponent<tk2dSprite>(),1,new TweenParms().
			Prop("color", Color.white).
            Loops(-1, LoopType.YoyoInverse));
        //设置按钮可触发shiijan
        hardModeBtn.transform.localScale = Vector3.one*10;
		HOTween.To(hardModeBtn.transform,0.2f,new TweenParms().Prop("localScale",Vector3.one).OnComplete(DestroySelf));
    }

    void DestroySelf()
    {
        Invoke("DestroyNow", 1);
    }

    void DestroyNow()
    {
        Destroy(gameObject);
    }
}
