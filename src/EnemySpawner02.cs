/*
 * Treats each XML row from row 7 on as a whole wave: one enemy name spawned Count times, with
 * WaitTime before the first spawn and Frequency between the rest. Awake reads the rows and
 * publishes the wave count to MyGameManager. Start schedules the first spawn, and SpawnEnemy
 * reschedules itself through Invoke until the last wave ends. Spawner logs the name but
 * instantiates the temp prefab regardless of it.
 */
using UnityEngine;
using System.Globalization;
using System.Collections.Generic;


public class EnemySpawner02 : MonoBehaviour {
	
	private class SpawnData
	{
		public int Wave{get;set;}
		public string EnemyName{get;set;}
		public float WaitTime{get;set;}
		public int Count{get;set;}
		public float Frequency{get;set;}
	}
	
	
	private int curWaveEnemyCount = 0;     //这一波出现的怪物的个数
	private int curWaveEnemyIndex = 0;     //这一波出现的怪物的索引

	

	private int curWaveNum = 1;           //当前是第几波
	private int maxWaveNum = 0;             //最大波数
	
	private List<SpawnData> spawnDataList;
	
	public GameObject temp;
	

	void Awake(){
		spawnDataList = new List<SpawnData>();
		ReadXML ();
		// Each row is one wave, so the row count is the wave count.
		MyGameManager.GetInstance ().CurWaveNum = spawnDataList.Count;
		curWaveEnemyCount = 0;
		curWaveEnemyIndex = 0;
		curWaveNum = 1;
		maxWaveNum = 0;
	}
	
	void Start () {
		// List order, not the parsed wave attribute, decides the order in which waves run.
		maxWaveNum = spawnDataList.Count;
		curWaveEnemyCount = spawnDataList [curWaveNum - 1].Count;
		if (curWaveEnemyIndex == 0) {
			Invoke ("SpawnEnemy", spawnDataList [curWaveNum - 1].WaitTime);
		}
	}
	
	void Update () {

	}
	
	void SpawnEnemy()
	{
		Spawner (spawnDataList [curWaveNum - 1].EnemyName);

		curWaveEnemyIndex++;
		// Example: Count 3, WaitTime 2 and Frequency 0.5 spawn at 2, 2.5 and 3 s, and the next
		// wave's WaitTime then counts from the third spawn. A Count of 0 still spawns one, since
		// the spawn happens before this check.
		if (curWaveEnemyIndex >= curWaveEnemyCount) {
			curWaveEnemyIndex = 0;
			curWaveNum++;
			if(curWaveNum > maxWaveNum){
				return;
			}
			curWaveEnemyCount = spawnDataList [curWaveNum - 1].Count;
			if (curWaveEnemyIndex == 0) {
				Invoke ("SpawnEnemy", spawnDataList [curWaveNum - 1].WaitTime);
			}
		} else {
			
			Invoke ("SpawnEnemy", spawnDataList [curWaveNum - 1].Frequency);
		}
	}
	
	
	void Spawner(string name)
	{
		MyLog.Log (name);
		Instantiate (temp);
	}
	
	
	
	void ReadXML(){
		
		XMLParser parser = new XMLParser();
		XMLNode xml = parser.Parse (XMLData_text());
		XMLNodeList xnList = xml.GetNodeList("ROOT>0>table");
		int length = xnList.Count;
		// Rows 0 to 6 hold the turret levels and the coins, so the waves start at row 7.
		for(int i = 7; i < length; i++)
		{
			string waveStr = xml.GetValue("ROOT>0>table>"+ i +">@wave");
			string enemyName = xml.GetValue("ROOT>0>table>"+ i +">@enemyName");
			string waitTimeStr = xml.GetValue("ROOT>0>table>"+ i +">@waitTime");
			string countStr = xml.GetValue("ROOT>0>table>"+ i +">@count");
			string frequencyStr = xml.GetValue("ROOT>0>table>"+ i +">@frequency");
			SpawnData _spawnData = new SpawnData();
			_spawnData.Wave = int.Parse(waveStr);
			_spawnData.EnemyName = enemyName;
			_spawnData.WaitTime = float.Parse(waitTimeStr, CultureInfo.InvariantCulture);
			_spawnData.Count = int.Parse(countStr);
			_spawnData.Frequency = float.Parse(frequencyStr, CultureInfo.InvariantCulture);
			spawnDataList.Add(_spawnData);
		}
		
	}
	
	string XMLData_text(){
		TextAsset text = Resources.Load("LevelData/Level" + MyGameManager.GetInstance().CurLevel, typeof(TextAsset)) as TextAsset;
		return text.text;
	}
}
