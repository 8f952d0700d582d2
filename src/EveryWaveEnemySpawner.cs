/*
 * Runs one wave shown as an icon sliding along a timeline. SetInfo places the icon so that at
 * normal speed it reaches x = -1 after waitTime, and starts a timer for a tip button 5 s before
 * that. Update moves the icon and, on arrival, starts repeating Spawn until maxEnemyNum enemies
 * are out, then destroys this object. AheadOut speeds up every spawner in MyGameManager's shared
 * list; when this spawner's icon arrives, it sets them back to its own starting speed and pulls
 * their tip timers forward.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class EveryWaveEnemySpawner : MonoBehaviour {
	
	public int pathInex = 1;
	[Header("时间槽代表的时间")]
	public float box2time = 20f;
	
	private float frequency;
	
	private int maxEnemyNum;
	private int curEnemyIndex;

	private bool isActiveEnemyIcon = false;
	
	private float waitTime;
	public GameObject[] enemyList;
	private string enemyName;
	public GameObject enemyIcon;
	public float speed = 0.105f;
	private float oldSpeed;
	
	private bool isSpeedUp = false;
	
	private Transform enemyIconTransform;
	public GameObject tipBtn;


	/// <summary>
	/// Seconds counted by Update since this component began updating; compared against waitTime to
	/// tell how much of the wait is left.
	/// </summary>
	private float pastTime = 0f;
	private Vector3 firstTipBtnPosition = new Vector3(-2.55f, 2.1f, -1f);
	private float tipBtnInterval_x = 0.5f;

	private bool isShowFinalWaveTip = false;
	public GameObject finalWaveTipObj;

	private bool isSpawnEnemy = false;
	void Start () {

	}
	// Update is called once per frame
	void Update () {
		if (enemyIcon) {
			enemyIconTransform.Translate (Vector3.right * Time.deltaTime * speed);
			if (enemyIcon.transform.position.x >= -1f) {
				
				Destroy(enemyIcon);
				enemyIcon = null;
				// waitTime - pastTime is how much sooner than scheduled the icon arrived, so the
				// other spawners' tip timers are moved forward by that amount.
				if(isSpeedUp){
					
					MyGameManager.GetInstance().everyWaveEnemySpawnerList.Remove(this);
					int spawnerCount = MyGameManager.GetInstance().everyWaveEnemySpawnerList.Count;
					
					for (int i = 0; i < spawnerCount; i++) {
						if(MyGameManager.GetInstance().everyWaveEnemySpawnerList[i])
						{
							MyGameManager.GetInstance().everyWaveEnemySpawnerList[i].speed = oldSpeed;
							MyGameManager.GetInstance().everyWaveEnemySpawnerList[i].UpdateShowTipBtn(waitTime - pastTime);
						}
					}
					GameUI.GetInstance().isCanPressAhead = true;
				}

				MyGameManager.GetInstance().CurWaveIndex ++;
				ShowFinalWaveTip();
				MyGameManager.GetInstance().CurWaveNum--;

				// This guard starts the repeating Spawn once; the first call comes after 0.0001 s,
				// then one follows every frequency seconds.
				if(!isSpawnEnemy){
					isSpawnEnemy = true;
					InvokeRepeating("Spawn", 0.0001f, frequency);
				}

			}
		}
		
		pastTime += Time.deltaTime;
		
	}

	void ShowFinalWaveTip(){
		if (MyGameManager.GetInstance().CurWaveIndex == MyGameManager.GetInstance().WaveEnemyList.Count - 1
		    && !isShowFinalWaveTip) {
			GameSoundManager.GetInstance().PlaySound("finalWave");
			isShowFinalWaveTip = true;
			Instantiate(finalWaveTipObj);
		}
	}
	
	public void SetInfo(string name, int maxEnemyNum, float waitTime, float frequency){
		this.enemyName = name;
		this.frequency = frequency;
		this.maxEnemyNum = maxEnemyNum;
		this.waitTime = waitTime;
		MyLog.Log(waitTime + name);
		if (waitTime < 0) {
			// This clamps only the parameter used for the timer and icon position below; the
			// waitTime field keeps the value as passed.
			waitTime = 0;
		}


		if (waitTime <= 5f) {
			// The tween to a scale of one serves only as a timer: ShowTipBtn fires waitTime - 5 s
			// from now, or at once when 5 s or less remain.
			HOTween.To(gameObject.transform, 0f, new TweenParms().Prop("localScale", Vector3.one)
			           .OnComplete(new TweenDelegate.TweenCallback(ShowTipBtn)));
		} else {
			HOTween.To(gameObject.transform, waitTime - 5f, new TweenParms().Prop("localScale", Vector3.one)
			           .OnComplete(new TweenDelegate.TweenCallback(ShowTipBtn)));

		}

		enemyIcon = Instantiate(enemyIcon) as GameObject;
		
		enemyIcon.GetComponentInChildren<tk2dSprite>().SetSprite(name+ "_ahead");
		enemyIcon.GetComponent<tk2dTextMesh>().text = maxEnemyNum.ToString();
		enemyIconTransform = enemyIcon.transform;
		// box2time seconds cover 2.1 units: with 20 s the speed is 0.105 per second, and a
		// waitTime of 10 starts the icon 1.05 left of -1, at x = -2.05.
		speed = 2.1f / box2time;
		oldSpeed = speed;
		float startX = speed * waitTime;
		float enemyX = -1f - startX;
		enemyIconTransform.position = new Vector3(enemyX, enemyIconTransform.position.y, enemyIconTransform.position.z);
	}

	public void UpdateShowTipBtn(float aheadTime){
		if (gameObject) {
			// Example: waitTime 30, pastTime 10 and aheadTime 4 leave 16 s, so the tip shows after
			// 11 s.
			float remainTime = waitTime - pastTime - aheadTime;
			if(remainTime <= 0){
				remainTime = 0f;
			}
			HOTween.Kill(gameObject.transform);
			if (remainTime <= 5f) {
				HOTween.To(gameObject.transform, 0f, new TweenParms().Prop("localScale", Vector3.one)
				           .OnComplete(new TweenDelegate.TweenCallback(ShowTipBtn)));
			} else {
				HOTween.To(gameObject.transform, remainTime - 5f, new TweenParms().Prop("localScale", Vector3.one)
				           .OnComplete(new TweenDelegate.TweenCallback(ShowTipBtn)));
			}
		}
	}
	private bool isShowTipBtn = false;
	private void ShowTipBtn(){
		// The tip appears at most once per spawner, and through the PlayerPrefs key at most once
		// per enemy name across sessions.
		if (!PlayerPrefs.HasKey (enemyName + "tip") && !isShowTipBtn) {
			isShowTipBtn = true;
			MyLog.Log(enemyName + "--->" + Time.time);
			if (!PlayerPrefs.HasKey("removeAd")) {
				firstTipBtnPosition = new Vector3(-3.75f, 1.2f, -1f);
				// Without the removeAd key, buttons stack downward from (-3.75, 1.2) by 0.5 per
				// CurTipNum; with CurTipNum at 2, the next button sits at y = 0.2. With the key,
				// they line up rightward from (-2.55, 2.1).
				GameObject _tipBtn = Instantiate (tipBtn, firstTipBtnPosition + Vector3.down * tipBtnInterval_x * MyGameManager.GetInstance ().CurTipNum, Quaternion.identity) as GameObject;
				_tipBtn.name = enemyName;
				MyGameManager.GetInstance ().CurTipNum += 1;
				PlayerPrefs.SetInt (enemyName + "tip", 1);
			} else {
				GameObject _tipBtn = Instantiate (tipBtn, firstTipBtnPosition + Vector3.right * tipBtnInterval_x * MyGameManager.GetInstance ().CurTipNum, Quaternion.identity) as GameObject;
				_tipBtn.name = enemyName;
				MyGameManager.GetInstance ().CurTipNum += 1;
				PlayerPrefs.SetInt (enemyName + "tip", 1);

			
			}
			
		}
	}

	//点击提示加速
	public void AheadOut(){
		if (!isSpeedUp) {

			// Killing the timer and calling ShowTipBtn directly shows the tip now, instead of 5 s
			// before arrival.
			HOTween.Kill(gameObject.transform);
			ShowTipBtn();
			isSpeedUp = true;
			int spawnerCount = MyGameManager.GetInstance ().everyWaveEnemySpawnerList.Count;
			
			for (int i = 0; i < spawnerCount; i++) {
				MyGameManager.GetInstance().everyWaveEnemySpawnerList[i].speed = 5;
			}
		}
	}
	
	
	
	void Spawn()
	{
		curEnemyIndex++;
		Spawner (enemyName);
		if (curEnemyIndex >= maxEnemyNum) {
			Destroy(gameObject);
		}
	}
	
	
	void Spawner(string name)
	{
		// The prefab index comes from the last two characters of the name, so a name ending in 06
		// picks enemyList[5].
		int index = int.Parse(name.Substring(name.Length - 2)) - 1;
		GameObject _enemy = Instantiate (enemyList[index]) as GameObject;

		_enemy.GetComponentInChildren<Enemy>().SetSortLayer(MyGameManager.GetInstance().CurSortLayer);
		_enemy.GetComponentInChildren<Enemy>().SetPath(pathInex);
		// This shared counter gives each new enemy a sort layer one higher than the last.
		MyGameManager.GetInstance().CurSortLayer++;
	}
}
