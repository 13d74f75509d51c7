/*
 * Spawns scenery and characters in strips along x around this object as it moves. Update first
 * fills -_generateRadius to _generateRadius once. After that it extends one side per frame as the
 * object nears the last generated edge. GenerateWorld scatters trees, a chance-based pile, Xtan
 * and priest, and several humans and knights between the given bounds, taking prefabs from
 * Constants.Instance.
 */
using UnityEngine;

public class GenerateSpookyWorld : MonoBehaviour {

	public float _generateRadius;
	public float _treeSpawnZ;
	public int _treeSpawns;

	private bool doOnce = false;
	/// <summary>
	/// genNeg and genPos hold the outer x edges last generated on each side. With the object near x
	/// = 0 and a positive radius, their starting values make the first frames add one strip ahead
	/// and then one behind.
	/// </summary>
	private float genNeg = 1f;
	private float genPos = -1f;

	public float _corpseChanse;
	public float _xtanChanse;

	public float _humanSpawn;
	public float _enemySpawn;

	public float _priestChanse;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if(!doOnce)
		{
			GenerateWorld(0,_generateRadius);
			GenerateWorld(-_generateRadius,0);
			doOnce = true;
		}

		// The else means only one side is extended per frame. Example: radius 10 at x = 25 with
		// genPos 30 gives 35 > 30, so the strip 35 to 45 is built and genPos becomes 45.
		if(transform.position.x + _generateRadius > genPos){
			GenerateWorld(transform.position.x + _generateRadius,transform.position.x + (_generateRadius*2f));
			genPos = transform.position.x + (_generateRadius * 2);
		} else if(transform.position.x - _generateRadius < genNeg){
			GenerateWorld(transform.position.x -(2f*_generateRadius),transform.position.x - (_generateRadius));
			genNeg = transform.position.x - (_generateRadius*2);
		}
	}

	void GenerateWorld(float start, float end){

		Debug.Log("Generatee "+start+" to "+end);
		// The <= bound spawns _treeSpawns + 1 trees per strip.
		for (int i = 0;i <= _treeSpawns;i ++){
			var treePos = new Vector3(Random.Range(end,start),0,_treeSpawnZ);
			var tree = Instantiate(Constants.Instance._RandomTree,treePos,Quaternion.identity) as GameObject;
			tree.SetActive(true);
		}

		if(Random.value <= _corpseChanse)
		{
			var pilePos = new Vector3(Random.Range(end,start),0,-0.1f);
			var pile = Instantiate(Constants.Instance._SkinPile,pilePos,Quaternion.identity) as GameObject;
			pile.SetActive(true);
		}

		if(Random.value <= _xtanChanse)
		{
			var xtanPos = new Vector3(Random.Range(end,start),0,Random.Range(-0.05f,0.05f));
			var xtan = Instantiate(Constants.Instance._Xtan,xtanPos,Quaternion.identity) as GameObject;
			xtan.SetActive(true);
		}

		if(Random.value <= _priestChanse)
		{
			var priestPos = new Vector3(Random.Range(end,start),0,Random.Range(-0.05f,0.05f));
			var priest = Instantiate(Constants.Instance._Priest,priestPos,Quaternion.identity) as GameObject;
			priest.SetActive(true);
		}

		// Multiplying two random factors biases counts low. With _humanSpawn 3 and values 0.5 and
		// 0.6, 2.7 floors to 2, and the <= loop then spawns 3, so every strip gets at least one.
		int humans = Mathf.FloorToInt(Random.value * _humanSpawn * Random.value * _humanSpawn);
		for (int i = 0;i <= humans;i ++){
			var humanPos = new Vector3(Random.Range(end,start),0,Random.Range(-0.05f,0.05f));
			var human = Instantiate(Constants.Instance._Human,humanPos,Quaternion.identity) as GameObject;
			human.SetActive(true);
		}
		
		// Same scheme as humans, using _enemySpawn and the _Knight prefab.
		int enemies = Mathf.FloorToInt(Random.value * _enemySpawn * Random.value * _enemySpawn);
		for (int i = 0;i <= enemies;i ++){
			var enemyPos = new Vector3(Random.Range(end,start),0,Random.Range(-0.05f,0.05f));
			var enemy = Instantiate(Constants.Instance._Knight,enemyPos,Quaternion.identity) as GameObject;
			enemy.SetActive(true);
		}
		

	}

	/// <summary>
	/// Reloads the scene at build index 0.
	/// </summary>
	public void newGame(){
		Application.LoadLevel(0);
	}
}
