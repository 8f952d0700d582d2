/*
 * Builds wave spawners at Awake from the XML text asset LevelData/Level plus CurLevel. Each table
 * row from index 7 on is parsed into a SpawnData. A copy of temp, parented here, then gets its
 * enemy name, count, wait time, frequency and path index through EveryWaveEnemySpawner. Each
 * spawner is added to MyGameManager's two lists, and its count to the level enemy total.
 * CurWaveNum is then set from WaveEnemyList's count.
 */
using UnityEngine;
using System.Globalization;
using System;

public class Test06 : MonoBehaviour {

	public GameObject temp;

	/// <summary>
	/// One row of wave settings, used only to carry the parsed values into the spawner.
	/// </summary>
	private class SpawnData {
		public int Wave {get;set;}
		public string EnemyName {get;set;}
		public float WaitTime {get;set;}
		public int Count {get;set;}
		public float Frequency {get;set;}
		public int roadIndex {get;set;}
	}

	// Use this for initialization
	void Awake () {
		ReadXML();
	}

	void Start(){

	}

	
	// Update is called once per frame
	void Update () {
	
	}

	private void ReadXML()
	{


		XMLParser t_parser = new XMLParser ();
		XMLNode t_xmlNode = t_parser.Parse(XMLData_text());
		XMLNodeList wave = t_xmlNode.GetNodeList("ROOT>0>table"); 
		int waveLevelMaxCount = wave.Count; //这个数量，除了波数，还有每波的小怪模板。
		// Rows before index 7 are skipped. With 12 table rows, rows 7 to 11 give five spawners.
		for (int i=7;i<waveLevelMaxCount;++i) //这个7为15之间，对应配置文件里level关字上面的余下部分
		{
			string waveNum = t_xmlNode.GetValue("ROOT>0>table>" + i + ">@wave");
			string enemyName = t_xmlNode.GetValue ("ROOT>0>table>" + i + ">@enemyName");
			string waitTime = t_xmlNode.GetValue ("ROOT>0>table>" + i + ">@waitTime");
			string count = t_xmlNode.GetValue ("ROOT>0>table>" + i + ">@count");
			string frequency = t_xmlNode.GetValue ("ROOT>0>table>" + i + ">@frequency");
			string roadIndex = t_xmlNode.GetValue ("ROOT>0>table>" + i + ">@path");
			
			SpawnData data = new SpawnData ();
			data.Wave = System.Int32.Parse(waveNum);
			data.EnemyName = enemyName;
			// With the invariant culture, decimal points parse the same on any device locale. A
			// malformed number makes Parse throw, which ends the loop.
			data.WaitTime = System.Single.Parse(waitTime, CultureInfo.InvariantCulture);
			data.Count = int.Parse(count);
			data.Frequency = System.Single.Parse (frequency, CultureInfo.InvariantCulture);
			data.roadIndex = int.Parse (roadIndex);
			
			GameObject spawner = Instantiate (temp) as GameObject;
			spawner.transform.parent = gameObject.transform;
			spawner.GetComponent<EveryWaveEnemySpawner>().SetInfo(data.EnemyName , data.Count , data.WaitTime , data.Frequency);
			spawner.GetComponent<EveryWaveEnemySpawner>().pathInex = data.roadIndex;
			
			MyGameManager.GetInstance().everyWaveEnemySpawnerList.Add (spawner.GetComponent<EveryWaveEnemySpawner>());
			MyGameManager.GetInstance().WaveEnemyList.Add (spawner);
			MyGameManager.GetInstance().CurLevelEnemyNum+=data.Count; //波数*每波数量＝关卡总数
		}
		
		MyGameManager.GetInstance().CurWaveNum = MyGameManager.GetInstance().WaveEnemyList.Count;//0开始
	}

	private string  XMLData_text()
	{
		// For CurLevel 3, this loads LevelData/Level3.
		TextAsset t_file = (TextAsset)Resources.Load("LevelData/Level" + MyGameManager.GetInstance().CurLevel, typeof(TextAsset));
		return t_file.text;
	}
}
