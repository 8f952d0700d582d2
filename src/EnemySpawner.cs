/*
 * Reads the current level's XML into one spawn list per wave, then spawns through a chain of
 * Invoke calls, each scheduling the next with the WaitTime of the entry about to spawn. Start
 * depends on ReadXML having filled the lists before it picks wave 1. Spawner only logs the name.
 */
using UnityEngine;
using System.Globalization;
using System.Collections.Generic;

public class EnemySpawner : MonoBehaviour {

	private float waitTime = 0f; //开始的时候等待时间
	
	private int enemyIndex = 0; //这一关的enemy的索引
	private int enemyCount = 0; //这一关共有多少个enemy
	
	private int curWaveEnemyCount = 0;
	private int curWaveEnemyIndex = 0;
	
	private int curWave = 1;
	private int maxWave;
	

	private class SpawnData
	{
		public int Wave{get;set;}
		public string EnemyName{get;set;}
		public float WaitTime{get;set;}
	}
	
	private List<List<SpawnData>> spawnDataListList;
	private List<SpawnData> curWaveSpawnList;
	
	

	void Awake(){
		spawnDataListList = new List<List<SpawnData>>();
		waitTime = 0f;
		enemyIndex = 0;
		enemyCount = 0;
		// The first wave's list must exist before reading, because ReadXML only adds a list when
		// the wave number changes.
		spawnDataListList.Add(new List<SpawnData>());
		curWaveSpawnList = new List<SpawnData>();
		curWaveEnemyCount = 0;
		curWaveEnemyIndex = 0;
		curWave = 1;
	}

	void Start () {

		ReadXML ();
		curWaveSpawnList = spawnDataListList [curWave - 1];
		curWaveEnemyCount = curWaveSpawnList.Count;
		maxWave = spawnDataListList.Count;
		// The first delay is the WaitTime of wave 1's first entry; for entries A (1 s) and B (2
		// s), A spawns at 1 s and B 2 s after it.
		Invoke ("SpawnEnemy", curWaveSpawnList[curWaveEnemyIndex].WaitTime);
	}

	void Update () {
		if (Input.GetMouseButtonDown (0) && Time.timeScale > 0) {
			// Any tap while the game runs switches it to double speed; it is never set back here.
			// A paused game (game over, pause screen) stays paused.
			Time.timeScale = 2f;		
		}
	}

	void SpawnEnemy()
	{
		Spawner (curWaveSpawnList [curWaveEnemyIndex].EnemyName);
		curWaveEnemyIndex++;
		// Past the last entry of a wave it moves to the next list; past the last wave it returns
		// without rescheduling, which ends the chain.
		if (curWaveEnemyIndex >= curWaveEnemyCount) {
			curWave++;
			if(curWave > maxWave){
				return;
			}
			curWaveSpawnList = spawnDataListList [curWave - 1];
			curWaveEnemyCount = curWaveSpawnList.Count;
			curWaveEnemyIndex = 0;
		}
		Invoke ("SpawnEnemy", curWaveSpawnList[curWaveEnemyIndex].WaitTime);

	}
	
	

	
	void Spawner(string name)
	{

		MyLog.Log (name);
	}
	
	
	
	void ReadXML(){
		
		XMLParser parser = new XMLParser();
		XMLNode xml = parser.Parse (XMLData_text());
		XMLNodeList xnList = xml.GetNodeList("ROOT>0>table");
		int length = xnList.Count;
		int waveListCount = 1;
		for(int i = 0; i < length; i++)
		{
			string waveStr = xml.GetValue("ROOT>0>table>"+ i +">@wave");
			string enemyName = xml.GetValue("ROOT>0>table>"+ i +">@enemyName");
			string waitTimeStr = xml.GetValue("ROOT>0>table>"+ i +">@waitTime");
			SpawnData _spawnData = new SpawnData();
			_spawnData.Wave = int.Parse(waveStr);
			_spawnData.EnemyName = enemyName;
			_spawnData.WaitTime = float.Parse(waitTimeStr, CultureInfo.InvariantCulture);
			// Rows must be grouped by wave in order: waves 1,1,2,2,3 give lists of 2, 2 and 1.
			// Only a change in the number opens a new list; the number itself is never used as an
			// index.
			if(_spawnData.Wave != waveListCount){
				waveListCount++;
				spawnDataListList.Add(new List<SpawnData>());
			}
			spawnDataListList[waveListCount - 1].Add(_spawnData);
		}

	}
	
	string XMLData_text(){
		// For level 3 this loads the TextAsset at LevelData/Level3 under Resources.
		TextAsset text = Resources.Load("LevelData/Level" + MyGameManager.GetInstance().CurLevel, typeof(TextAsset)) as TextAsset;
		return text.text;
	}
}
