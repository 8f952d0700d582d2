/*
 * Fills an enemy info card from the EnemyData entry for this object's name: sprite, display name,
 * and bars for hp, speed and attack. The card scales in with a back ease and zuan spins forever,
 * both ignoring timeScale, so they animate even at timeScale 0. The confirm button restores
 * GameUI's saved timeScale and removes the card.
 */
using UnityEngine;
using Holoville.HOTween;

public class Tip : MonoBehaviour {

	public tk2dUIProgressBar hpValue;
	public tk2dUIProgressBar speedValue;
	public tk2dUIProgressBar attackValue;
	public tk2dTextMesh name;

	public tk2dSprite tipSp;

	public GameObject zuan;

	public GameObject tipSpObj;
	
	// Use this for initialization
	void Start () {
		EnemyData_Config dataConfig = EnemyDataManager.GetInstance().EnemyData(gameObject.name, 1);

		tipSp.SetSprite(gameObject.name);
		// Hp is divided by 500 with a floor of 0.1. For example, Hp 30 gives 0.06, which is raised
		// to 0.1.
		hpValue.Value = dataConfig.Hp / 500f;
		if(hpValue.Value <= 0.1f){
			hpValue.Value = 0.1f;
		}
		speedValue.Value = dataConfig.MoveSpeed / 1f;
		// Speed is shown as it is, and attack is divided by 5, so an attack of 2 fills 0.4 of the
		// bar.
		attackValue.Value = dataConfig.AttackValue / 5f;

		hpValue.Value = dataConfig.Hp / 500f;
		if(hpValue.Value <= 0.1f){
			hpValue.Value = 0.1f;
		}
		this.name.text = dataConfig.AnotherName;

		tipSpObj.transform.localScale = Vector3.zero;
		HOTween.To(tipSpObj.transform , 1f , new TweenParms().Prop("localScale" , Vector3.one)
		           .Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate));

		HOTween.To(zuan.transform , 5f , new TweenParms().Prop("localRotation" , 
		           new Vector3(0.0f , 0.0f , 180f)).Loops(-1 , LoopType.Incremental).Ease(EaseType.Linear)
		           .UpdateType(UpdateType.TimeScaleIndependentUpdate));
	}

	private void PressDownMakeSureBtn(){
		// The saved time scale is put back before the card goes away.
		Time.timeScale = GameUI.GetInstance().curTimeScale;
		
		Destroy(gameObject);
	}
	
	public void UpdateValues (string nameStr) {

	}
}
