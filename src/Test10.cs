using UnityEngine;

[RequireComponent (typeof (MeshFilter))]
[RequireComponent (typeof (MeshRenderer))]
public class Test10 : MonoBehaviour {
	// Use this for initialization
	void Start () {
		MeshFilter[] meshFilters = gameObject.GetComponentsInChildren<MeshFilter>(); //找到本游戏对象的所有自游戏对象的网格过滤器
		CombineInstance[] combine = new CombineInstance[meshFilters.Length];//初始化地物材质数组，将上面得到的网格过滤器转成自己想要的材质数组
		
		for (int i = 0; i < meshFilters.Length;i++) //使用for 循环可以根据实际需要修改模型的材质 ，得出自己想要的材质列表
		{
			combine[i].mesh = meshFilters[i].sharedMesh;
			combine[i].transform = meshFilters[i].transform.localToWorldMatrix;//如果是局部坐标的话，就改成transform.localToWorldMatrix
			// The children are hidden so only the merged mesh is drawn.
			meshFilters[i].gameObject.active = false; //这里必须修改为非激活，因为后续会有gameObject.active=true显示合并后的模型，如果再用meshFilters[i].active = true的话会显示原始模型
		}
		
		// A new Mesh gives the merge a fresh target.
		transform.GetComponent<MeshFilter>().mesh = new Mesh(); //给本地物体赋值新的网格过滤器的模型
		transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);//CombineMeshes方法将模型的网格列表进行合并
		transform.gameObject.active=true;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
