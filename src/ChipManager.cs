/*
 * Paints every chip with materials drawn from the set matching PD.theme, funKey chips per
 * material, in random chip order. PopMatsList copies the theme's array into theList.
 * GetandPopRandMat draws and removes one entry, so no material repeats within a fill. DoList
 * visits random chips, paints and tags each one "chip", and CheckNeedNewMat swaps to a fresh
 * material after funKey paints while entries remain. PreSetUp first retags all chips "Finish" so
 * the whole board is repainted.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class ChipManager : MonoBehaviour 
{

//chip seeing and getting a mat
	public GameObject[] chips;
	public Material[] bMats;
	public Material[] fMats;
	public Material[] mMats;
	public Material[] matsList;

	public AllScripts AS;

	public UnityScript.Lang.Array theList = new UnityScript.Lang.Array();
	public int matListLength;

	public int funKey;

	public int unusedChipCount;
	public int colorCount;
	public int spareCounter;
	public int chipIndex;
	public int pendingCount;
	public int idtoadd;

	public int randomMatIndex; //random mat in checking list
	public int matFunct; //material functions complete

	public Material matToUse;

	public int secondRandomIndex;
	public GameObject secondRandomChip;
	public GameObject lastChip;
	public Renderer rend2;
	public Holder secondHolder;

	public bool needNew;
	public int randomChipIndex;
	public GameObject randomChip;
	public Renderer rend;
	public Holder chipHolder;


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
		chipIndex = 0;
		matListLength = 0;
		matFunct = 0;		
		PopMatsList();
		GetandPopRandMat();
		FixTags();
		DoList();
	}

	public virtual void SetUp()
	{
		PopMatsList();
		GetandPopRandMat();
		DoList();
    }

	public virtual void PopMatsList()
    {
		// A theme outside 1 to 3 leaves matsList as it was.
		int skin = AS.PD.theme;
 		if (skin == 1)
            matsList = bMats;
        else if (skin == 2)
            matsList = fMats;
        else if (skin == 3)
            matsList = mMats;
		
		theList = new UnityScript.Lang.Array((IEnumerable)matsList);
		matListLength = theList.length;
    }

	public virtual void GetandPopRandMat()
	{
		// Random.Range with ints excludes the upper bound, so the index lies in
		// 0..matListLength-1.
		randomMatIndex = Random.Range(0, matListLength);
		matToUse = (Material)(theList[randomMatIndex]);
		theList.RemoveAt(randomMatIndex);
		matListLength -= 1;
	}

	public virtual void FixTags()
	{
		chipIndex = 0;
		while(chipIndex < chips.Length)
		{
			lastChip = chips[chipIndex];
			lastChip.tag = "Finish";
			chipIndex++;
		}
		
	}

	public virtual void DoList()
	{
		chipIndex = 0;
		// chipIndex counts only successful paints, so the loop ends after chips.Length chips
		// without the "chip" tag have been painted. Picks that land on a painted chip are retried.
		while(chipIndex < chips.Length) //as long as there's an empty chip, do looping
		{			
			randomChipIndex = Random.Range(0, chips.Length);
			randomChip = chips[randomChipIndex]; //randomChip is the random chip selected

			if (randomChip.tag != "chip")
			{
				chipHolder = randomChip.GetComponentInChildren<Holder>();
				rend = chipHolder.matSlot.GetComponentInChildren(typeof(Renderer)) as Renderer;

				rend.material = matToUse;

				matFunct++;
				CheckNeedNewMat();
								
				chipIndex++;
				randomChip.tag = "chip";
			}
		}
	}

	public virtual void CheckNeedNewMat()
	{
		// With 12 chips, funKey 4 and 5 materials, new draws happen after the 4th, 8th and 12th
		// paints, leaving one material unused.
		if (matFunct == funKey && matListLength > 0)
		{
			GetandPopRandMat();
			matFunct = 0;

		}	
	}




	public virtual void Main() 
	{}

}
