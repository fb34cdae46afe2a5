using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using PRIDALIN;
/// <summary>
/// This class is used to avoid the overhead while creating and destroying an object happens.
/// A pool contains the pool of objects which were previously created. This helps in reducing the overhead
/// by recycling the object by just changing the transform and restting the parameters.
/// </summary>
public class ObjectPool2 : MonoBehaviour
{
    /// <summary>
    /// Spawns hearts from far below the playfield and floats them upward. Counts taps on them for
    /// MiniGame31.
    /// </summary>
    public PRIDALINAnimationCurve ac;
	public Camera poolcam;
    /// <summary>Static instance of the class.</summary>
    public static ObjectPool2 instance;
    /// <summary>This array contains the prefabs that needs to be instantiated and stored in pool.</summary>
    public GameObject[] objectPrefabs;
    /// <summary>This array contains the list of objects we instantiated and also contains the newly allocated objects in it.</summary>
    public List<GameObject>[] pooledObjects;
    /// <summary>This array contains the buffer amount of each prefab to load at the initial time.</summary>
    public int[] amountToBuffer;
    /// <summary>Default buffer amount of the object what will be allocated if you missed to set in the inspector.</summary>
    public int defaultBufferAmount = 1;
    /// <summary>Holds the pooled objects we Instantiated.</summary>
    protected GameObject containerObject;
	
	/// <summary>
	/// Spawn ranges use the integer overload of Random.Range, which excludes the maximum. tx takes
	/// 9990-10007 and tz takes 9993-10009.
	/// </summary>
	float tempX,tempY,tempZ;
	
	float tx,tz;
	public GameObject[] Ary;
	public int counter;
	public bool toggle,disable;
	
	//init
	public AllRefrence RefScript;
	Vector3 heartclicked;		
    /// <summary>Called upon initialization</summary>
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Will be called when the class is first loaded in the scene.
    /// You can define all the variables that need to be initialzed here.
    /// </summary>
    private void Start()
    {
		// containerObject sits near (10000, 10000, 10000), well away from the rest of the scene.
		// Hearts move in that region.
		counter = 0;
        containerObject = new GameObject("ObjectPool");
		containerObject.transform.position = new Vector3(10000,10007,10000);
        pooledObjects = new List<GameObject>[objectPrefabs.Length];
		
        //For looping through pooled gameobjects and initializing the list and instantiating it.
        int prefabIndex = 0;
        foreach (GameObject prefab in objectPrefabs)
        {
            pooledObjects[prefabIndex] = new List<GameObject>();
            int bufferAmount;

            if (prefabIndex < amountToBuffer.Length)
                bufferAmount = amountToBuffer[prefabIndex];
            else
                bufferAmount = defaultBufferAmount;
            for (int i = 0; i < bufferAmount; i++)
            {
                GameObject newObj = Instantiate(prefab) as GameObject;
                newObj.name = "Heart" + i.ToString();
				PoolObject(newObj);
				// Hearts are stored by their index within each prefab. The Update and coroutine
				// loops expect Ary to hold 70 entries.
				Ary[i] = newObj;
            }
            prefabIndex++;
			// Starts the first wave once setup is done. OnEnable does this again for later rounds.
			StartCoroutine("startSpawn");
        }
		// toggle is set only after the first setup. The first OnEnable runs before Start and must
		// not touch hearts that do not exist yet.
		toggle = true;
		disable = false;
    }
	
	void OnEnable()
	{
		if(toggle)
		{
		disable = false;
		counter = 0;
			for (int i = 0; i < 70; i++)
			{
				Ary[i].SetActive(true);
			}
		StartCoroutine("startSpawn");
		}
	}
	
	void ReadTap()
	{
		// A click raycasts through poolcam. Any hit except Rat1 or Rat2 counts as a heart tap and
		// hides that heart.
		if(InputX.GetMouseButtonDown(0))
		{	
			RaycastHit hit;
			hit = new RaycastHit();
			Ray ray = poolcam.ScreenPointToRay(InputX.mousePosition);
		    if (Physics.Raycast(ray, out hit)) 
			{	
				if(hit.collider.gameObject.name!="Rat1" && hit.collider.gameObject.name!="Rat2" )
				{
					heartclicked = hit.collider.gameObject.transform.position;
					particlesys();
					hit.collider.gameObject.SetActive(false);
					if(Home_script.SoundCount)
					{	 GetComponent<AudioSource>().PlayOneShot(RefScript.ScriptOfGame31.RattyTap,1);	}
					counter += 1;		
				}
			}
		}
	}
	
	void particlesys()
	{
		RefScript.ScriptOfGame31.ps.transform.position = heartclicked;
		RefScript.ScriptOfGame31.ps.SetActive(true);
		Invoke("stopPS",.2f);
	}
	
	void stopPS()
	{
		RefScript.ScriptOfGame31.ps.SetActive(false);
	}
	
	void Update()
	{
		ReadTap();
		for (int i = 0; i < 70; i++)
		{
			// A heart above y 10010 has gone off the top and is sent back to the bottom. The
			// disable flag stops this once the round is over.
			if(Ary[i].transform.position.y > 10010 && !disable)
			{	
				StartCoroutine("startReSpawn",i);
			}
		}
	}
	
	/// <summary>
	/// Releases one heart every 0.3 s, so all 70 are rising after about 21 s. Each heart floats to
	/// y 10015 over 9 s.
	/// </summary>
	public IEnumerator startSpawn()
	{
		int i = 0;
		while( i < 70)
		{	
			UnityEngine.Random.seed = (int)DateTime.Now.Ticks;	
			tx = UnityEngine.Random.Range(9990,10008);
			
			UnityEngine.Random.seed += (int)DateTime.Now.Ticks;	
			tz = UnityEngine.Random.Range(9993,10010);
			yield return new WaitForSeconds (.3f);
			Animation2D.StopAndRemoveAllAnimations(Ary[i].transform);
			// Resets the heart to the spawn point before animating it, so a heart reused
			// mid-flight does not start from its old height.
			Ary[i].transform.position = new Vector3(10000,10000,10000);
			Animation2D.DoAnimate(Ary[i].transform,new Vector3(tx,10015,tz),Animation2D.AnimationMode.Position,false,0,ac,9,new Vector3(1,1,1));
			i++;
		}
	}
	
	/// <summary>
	/// Waits 0.2 s, then sends heart i back to the spawn point on a new random path. The disable
	/// check happens only when the coroutine starts.
	/// </summary>
	IEnumerator startReSpawn(int i)
	{
		if(!disable)
		{
			UnityEngine.Random.seed = (int)DateTime.Now.Ticks;	
			float txx = UnityEngine.Random.Range(9990,10008);
			
			UnityEngine.Random.seed += (int)DateTime.Now.Ticks;	
			float tzz = UnityEngine.Random.Range(9993,10010);
			yield return new WaitForSeconds (.2f);
			Animation2D.StopAndRemoveAllAnimations(Ary[i].transform);
			Ary[i].transform.position = new Vector3(10000,10000,10000);
			Animation2D.DoAnimate(Ary[i].transform,new Vector3(txx,10015,tzz),Animation2D.AnimationMode.Position,false,0,ac,9,new Vector3(1,1,1));
		}
	}
    /// <summary>
    /// This function is used to return a instantiated object. 
    /// Pass the name of the prefab which needs to instantiated.
    /// The list containing the pooled objects and the prefabs we instantiated will be maintained and
    /// will be checked if the requested "objectType" is available in the pool. If so its send back to the requesting script.
    /// </summary>
    /// <param name="objectType">The type of the prefab that needs to be provided.</param> 
    /// <param name="onlyPooled">Should be set to true if only the pooled objects needs to sent back.</param>
    /// <returns>Returns the requested object.</returns> 
    public GameObject GetObjectForType(string objectType, bool onlyPooled)
    {
        for (int i = 0; i < objectPrefabs.Length; i++)
        {
            GameObject prefab = objectPrefabs[i];
            if (prefab.name == objectType)
            {
                //Checking if the list is empty
                if (pooledObjects[i].Count > 0)
                {
                    GameObject pooledObject = pooledObjects[i][0];
                    pooledObjects[i].RemoveAt(0);
                    //Resetting the parent and the status
                    pooledObject.transform.parent = null;
                    // Takes the first pooled object, detaches it and reactivates it. If the pool
                    // is empty it makes a new one unless onlyPooled is true, and it returns null
                    // when no prefab matches.
                    pooledObject.SetActiveRecursively(true);
                    //Sending back the pooled object
                    return pooledObject;
                }
                else if (!onlyPooled)
                //Instantiating the object
                    return (GameObject)Instantiate(objectPrefabs[i]);
                else
                    break;
            }
        }
        //Default null
        return null;
    }
    /// <summary>
    /// This function is used to pool the objects.
    /// </summary>
    private void PoolObject(GameObject obj)
    {
        //checking for the prefab and adding it to the list
        for (int k = 0; k < objectPrefabs.Length; k++)
        {
                //Resetting the object
                obj.SetActiveRecursively(true);
                // The loop returns on its first pass, so every object goes into list 0.
                obj.transform.parent = containerObject.transform;
                pooledObjects[k].Add(obj);
                return;
        }
    }
	
	/// <summary>
	/// Public so MiniGame31 can end a round directly. Setting disable first blocks respawns while
	/// hearts are hidden and parked at the spawn point.
	/// </summary>
	public void OnDisable()
	{	
		disable = true;
		for (int i = 0; i < 70; i++)
		{	
			Ary[i].SetActive(false);
			Animation2D.StopAndRemoveAllAnimations(Ary[i].transform);
			Ary[i].transform.position = new Vector3(10000,10000,10000);
		}
			StopCoroutine("startSpawn");
			StopCoroutine("startReSpawn");
	}
}
