using UnityEngine;
using System.Collections;


[System.Serializable]
public class ChipManagerAlt : MonoBehaviour 
{

//chip seeing and getting a mat
	public GameObject[] chips;
	public Material[] bMats;
	public Material[] fMats;
	public Material[] dMats;
	public Material[] matsList;

	public AllScripts AS;

	public UnityScript.Lang.Array theList = new UnityScript.Lang.Array();
	public int theListLength;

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



	/// <summary>
	/// As in ChipManager, matFunct is cleared here, so no leftover count carries into the next
	/// fill.
	/// </summary>
	public virtual void PreSetUp()
	{
		chipIndex = 0;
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
		int skin = AS.PD.theme;

		if (skin == 1)
            matsList = bMats;
        else if (skin == 2)
            matsList = fMats;
        else if (skin == 3)
            matsList = dMats;
		
		theList = new UnityScript.Lang.Array((IEnumerable)matsList);
		theListLength = theList.length;
    }

	/// <summary>
	/// The length is read again after removal so the next draw only picks from materials still
	/// left.
	/// </summary>
	public virtual void GetandPopRandMat()
	{	
		print("theList.length " + theListLength);
		randomMatIndex = Random.Range(0, theListLength);
		print("rm is " + randomMatIndex);
		matToUse = (Material)(theList[randomMatIndex]);
		theList.RemoveAt(randomMatIndex);
		theListLength = theList.length;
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
		// The board reset flag is cleared only after every chip has a material.
		AS.sim.resetBoard = false;
	}

	public virtual void CheckNeedNewMat()
	{
		if (matFunct == funKey && chipIndex + 1 < chips.Length)
		{
			GetandPopRandMat();
			matFunct = 0;

		}	
	}




	public virtual void Main() 
	{}

}
