/*
 * Paints chips with theme materials, funKey chips per randomly drawn material. SetUp builds
 * theList from the theme's array, draws the first material and runs DoList. DoList paints random
 * untagged chips and tags them "chip". PreSetUp only clears the counters and lists and changes no
 * tags.
 */
using UnityEngine;
using System.Collections;

using Boo.Lang.Runtime;

[System.Serializable]
public class ChipManager_BAK : MonoBehaviour 
{

//chip seeing and getting a mat
	public GameObject[] chips;
	public Material[] bMats;
	public Material[] fMats;
	public Material[] dMats;
	public Material[] matsList;

	public AllScripts AS;


	public UnityScript.Lang.Array theList = new UnityScript.Lang.Array();

	public int funKey;

	public int unusedChipCount;
	public int colorCount;
	public int unusedCounter;
	public int chipIndex;
	public int pendingCount;
	public int idtoadd;
	public string testString;
	public int matFunct; //material functions complete
	public Material matToUse;


	// Use this for initialization
	public virtual void Start () 
	{	
	}
	
	// Update is called once per frame
	public virtual void Update () 

	{	
	}

	public virtual void PreSetUp()
	{
		matFunct = 0;
		chipIndex = 0; 
		theList = null;
		matsList = null;
	}

	public virtual void SetUp()
	{
		PopMatsList();
		GetandPopRandMat();
		DoList();
    }

	public virtual void PopMatsList()
    {
		int skin = AS.PD.theme;

		if (skin == 1)
            matsList = bMats;
        else if (skin == 2)
            matsList = fMats;
        else if (skin == 3)
            matsList = dMats;
		
		theList = new UnityScript.Lang.Array((IEnumerable)matsList);
    }

	public virtual void GetandPopRandMat()
	{
		int tempRand = Random.Range(0, theList.length); 
		matToUse = (Material)(theList[tempRand]);
		// Records the drawn index followed by a space.
		testString = tempRand+" "; 
		theList.RemoveAt(tempRand);
	}

	public virtual void DoList()
	{
		chipIndex = 0;

		while(chipIndex < chips.Length) //as long as there's an empty chip, do looping
		{			
			int randomNum = Random.Range(0, chips.Length);
			GameObject rc = chips[randomNum]; //rc is the random chip selected

			if (rc.tag != "chip")
			{			
				Holder HS = rc.GetComponentInChildren<Holder>();

				Renderer rend = HS.matSlot.GetComponentInChildren(typeof(Renderer)) as Renderer;
				rend.material = matToUse;

				matFunct++;
				chipIndex++;
				CheckNeedNewMat();
				rc.tag = "chip";
			}
		}

	}

	public virtual void CheckNeedNewMat()
	{
		// chipIndex is incremented before this check, so no material is drawn after the last chip.
		// With 12 chips and funKey 4, draws happen after the 4th and 8th paints only.
		if (matFunct == funKey && chipIndex < chips.Length)
		{
			GetandPopRandMat();
			matFunct = 0;
		}	
	}

	public virtual void Main() 
	{}
}
