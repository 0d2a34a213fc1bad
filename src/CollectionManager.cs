/*
 * Tracks which of 20 prize slots in each of three themed collections has been won, shows the won
 * slots and stores them in PlayerPrefs. Each slot is an int field that counts as won only when it
 * equals 1. Slot n maps to index n of that column's GameObject array, so each array needs at least
 * 21 entries, and index 0 is never read here. Theme and prize counts come from Scripts.PD.
 * ParsePrize flags the slot for the current count, SetCol activates the won objects, and
 * SaveColData writes all 60 flags. LoadColData reads those keys back and calls SetCol, and
 * SetUpPrize copies the next slot's sprite into Scripts.IM.pSprite.
 */
using UnityEngine;

[System.Serializable]
public class CollectionManager : MonoBehaviour {

	/// <summary>
	/// Set true by SetLocked once the unlocked theme count is above 1. Nothing in this class sets
	/// it back to false.
	/// </summary>
	public bool t2Unlocked;
	/// <summary>
	/// Set true by SetLocked once the unlocked theme count is above 2, and like t2Unlocked it is
	/// never cleared here.
	/// </summary>
	public bool t3Unlocked;

	/// <summary>
	/// Assigned to Scripts.IM.pSprite by SetUpPrize while theme 1 is active, so the copied sprite
	/// name pairs with this theme's atlas. C2Atlas and C3Atlas play the same role for themes 2 and
	/// 3.
	/// </summary>
	public UIAtlas C1Atlas;
	public UIAtlas C2Atlas;
	public UIAtlas C3Atlas;

	/// <summary>
	/// Slot objects for theme 1, read at indices 1 to 20 by SetCol and SetUpPrize. A shorter array
	/// throws on the higher slots.
	/// </summary>
	public GameObject[] Column1Objects;
	/// <summary>
	/// Won flag for slot 1 of theme 1. ParsePrize sets it to 1 and LoadColData reads it from key
	/// c1p1, getting 0 when the key is absent. SetCol treats only the exact value 1 as won. The
	/// other Column1 fields follow the same pattern for slots 2 to 20.
	/// </summary>
	public int Column1Prize1Won;
	public int Column1Prize2Won;
	public int Column1Prize3Won;
	public int Column1Prize4Won;
	public int Column1Prize5Won;
	public int Column1Prize6Won;
	public int Column1Prize7Won;
	public int Column1Prize8Won;
	public int Column1Prize9Won;
	public int Column1Prize10Won;
	public int Column1Prize11Won;
	public int Column1Prize12Won;
	public int Column1Prize13Won;
	public int Column1Prize14Won;
	public int Column1Prize15Won;
	public int Column1Prize16Won;
	public int Column1Prize17Won;
	public int Column1Prize18Won;
	public int Column1Prize19Won;
	public int Column1Prize20Won;
	
	/// <summary>
	/// Theme 2 slot objects, with the same 1-to-20 indexing as Column1Objects.
	/// </summary>
	public GameObject[] Column2Objects;
	/// <summary>
	/// Theme 2 won flags, stored under keys c2p1 to c2p20 and shown through Column2Objects.
	/// </summary>
	public int Column2Prize1Won;
	public int Column2Prize2Won;
	public int Column2Prize3Won;
	public int Column2Prize4Won;
	public int Column2Prize5Won;
	public int Column2Prize6Won;
	public int Column2Prize7Won;
	public int Column2Prize8Won;
	public int Column2Prize9Won;
	public int Column2Prize10Won;
	public int Column2Prize11Won;
	public int Column2Prize12Won;
	public int Column2Prize13Won;
	public int Column2Prize14Won;
	public int Column2Prize15Won;
	public int Column2Prize16Won;
	public int Column2Prize17Won;
	public int Column2Prize18Won;
	public int Column2Prize19Won;
	public int Column2Prize20Won;
	
	/// <summary>
	/// Theme 3 slot objects, with the same 1-to-20 indexing as Column1Objects.
	/// </summary>
	public GameObject[] Column3Objects;
	/// <summary>
	/// Theme 3 won flags, stored under keys c3p1 to c3p20 and shown through Column3Objects.
	/// </summary>
	public int Column3Prize1Won;
	public int Column3Prize2Won;
	public int Column3Prize3Won;
	public int Column3Prize4Won;
	public int Column3Prize5Won;
	public int Column3Prize6Won;
	public int Column3Prize7Won;
	public int Column3Prize8Won;
	public int Column3Prize9Won;
	public int Column3Prize10Won;
	public int Column3Prize11Won;
	public int Column3Prize12Won;
	public int Column3Prize13Won;
	public int Column3Prize14Won;
	public int Column3Prize15Won;
	public int Column3Prize16Won;
	public int Column3Prize17Won;
	public int Column3Prize18Won;
	public int Column3Prize19Won;
	public int Column3Prize20Won;
	
	/// <summary>
	/// Shared reference hub. PD supplies the theme, the unlock count and the per-theme prize
	/// counts. IM holds the requirement objects and the displayed prize sprite.
	/// </summary>
	public AllScripts Scripts;
	/// <summary>
	/// Slot index chosen by SetUpPrize, from 1 to 20. It keeps its previous value when the current
	/// count is negative or the theme is outside 1 to 3.
	/// </summary>
	public int ptoShow;
	
	/// <summary>
	/// Sprite found under the chosen slot object. Only its spriteName is used, copied onto
	/// Scripts.IM.pSprite.
	/// </summary>
	public UISprite PrizeSprite;


	/// <summary>
	/// Empty. Loading and display happen only when callers invoke LoadColData, SetCol or
	/// SetUpPrize.
	/// </summary>
	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	/// <summary>
	/// The unlock check is cumulative. A thUnlocked of 3 passes both tests, so themes 2 and 3
	/// unlock and both requirement objects are hidden, while 2 affects only theme 2. Values of 1 or
	/// less change nothing, and no value relocks a theme.
	/// </summary>
	public virtual void SetLocked(){
		if(Scripts.PD.thUnlocked > 1)
		{ 
			t2Unlocked = true;
			// Hides the theme 2 requirement object. Nothing here shows it again.
			Scripts.IM.c2Req.SetActive(false);
		}

		if(Scripts.PD.thUnlocked > 2)
		{ 
			t3Unlocked = true;
			Scripts.IM.c3Req.SetActive(false);
		}
	
	}
	
	/// <summary>
	/// Picks the slot one past the current theme's prize count, capped at 20, and shows that slot's
	/// sprite as the prize preview. For example, c2prizeNumb 7 on theme 2 gives ptoShow 8, so the
	/// sprite name under Column2Objects[8] is set on Scripts.IM.pSprite together with C2Atlas.
	/// </summary>
	public virtual void SetUpPrize(){
		int onTheme = Scripts.PD.theme;
		
		// Counts from 0 to 19 map to thePrize + 1, so a count of 0 previews slot 1 and a count of
		// 19 previews slot 20.
		if(onTheme == 1){
			int thePrize = Scripts.PD.c1prizeNumb;
			// A count of 20 or more, with every prize won, keeps to the last slot, 20. A theme
			// other than 1 to 3 leaves ptoShow unchanged.
			if(thePrize == 0)
				ptoShow = 1;
				else if(thePrize == 1)
					ptoShow = 2;
				else if(thePrize == 2)
					ptoShow = 3;
				else if(thePrize == 3)
					ptoShow = 4;
				else if(thePrize == 4)
					ptoShow = 5;
				else if(thePrize == 5)
					ptoShow = 6;
				else if(thePrize == 6)
					ptoShow = 7;
				else if(thePrize == 7)
					ptoShow = 8;
				else if(thePrize == 8)
					ptoShow = 9;
				else if(thePrize == 9)
					ptoShow = 10;
				else if(thePrize == 10)
					ptoShow = 11;
				else if(thePrize == 11)
					ptoShow = 12;
				else if(thePrize == 12)
					ptoShow = 13;
				else if(thePrize == 13)
					ptoShow = 14;
				else if(thePrize == 14)
					ptoShow = 15;
				else if(thePrize == 15)
					ptoShow = 16;
				else if(thePrize == 16)
					ptoShow = 17;
				else if(thePrize == 17)
					ptoShow = 18;
				else if(thePrize == 18)
					ptoShow = 19;
				else if(thePrize == 19)
					ptoShow = 20;
				else if(thePrize >= 20){
					// Same value as for a count of 19, so counts of 19, 20 and beyond all preview
					// slot 20.
					ptoShow = 20;
				}
		}else if(onTheme == 2){
			// Theme 2 uses the same count-plus-one mapping, driven by its own counter.
			int thePrize = Scripts.PD.c2prizeNumb;
			if(thePrize == 0 )
				ptoShow = 1;
				else if(thePrize == 1)
					ptoShow = 2;
				else if(thePrize == 2)
					ptoShow = 3;
				else if(thePrize == 3)
					ptoShow = 4;
				else if(thePrize == 4)
					ptoShow = 5;
				else if(thePrize == 5)
					ptoShow = 6;
				else if(thePrize == 6)
					ptoShow = 7;
				else if(thePrize == 7)
					ptoShow = 8;
				else if(thePrize == 8)
					ptoShow = 9;
				else if(thePrize == 9)
					ptoShow = 10;
				else if(thePrize == 10)
					ptoShow = 11;
				else if(thePrize == 11)
					ptoShow = 12;
				else if(thePrize == 12)
					ptoShow = 13;
				else if(thePrize == 13)
					ptoShow = 14;
				else if(thePrize == 14)
					ptoShow = 15;
				else if(thePrize == 15)
					ptoShow = 16;
				else if(thePrize == 16)
					ptoShow = 17;
				else if(thePrize == 17)
					ptoShow = 18;
				else if(thePrize == 18)
					ptoShow = 19;
				else if(thePrize == 19)
					ptoShow = 20;
				else if(thePrize >= 20){
					ptoShow = 20;
				}
		}else if(onTheme == 3){
			// Theme 3 uses the same count-plus-one mapping, driven by c3prizeNumb.
			int thePrize = Scripts.PD.c3prizeNumb;
			if(thePrize == 0 )
				ptoShow = 1;
				else if(thePrize == 1)
					ptoShow = 2;
				else if(thePrize == 2)
					ptoShow = 3;
				else if(thePrize == 3)
					ptoShow = 4;
				else if(thePrize == 4)
					ptoShow = 5;
				else if(thePrize == 5)
					ptoShow = 6;
				else if(thePrize == 6)
					ptoShow = 7;
				else if(thePrize == 7)
					ptoShow = 8;
				else if(thePrize == 8)
					ptoShow = 9;
				else if(thePrize == 9)
					ptoShow = 10;
				else if(thePrize == 10)
					ptoShow = 11;
				else if(thePrize == 11)
					ptoShow = 12;
				else if(thePrize == 12)
					ptoShow = 13;
				else if(thePrize == 13)
					ptoShow = 14;
				else if(thePrize == 14)
					ptoShow = 15;
				else if(thePrize == 15)
					ptoShow = 16;
				else if(thePrize == 16)
					ptoShow = 17;
				else if(thePrize == 17)
					ptoShow = 18;
				else if(thePrize == 18)
					ptoShow = 19;
				else if(thePrize == 19)
					ptoShow = 20;
				else if(thePrize >= 20){
					ptoShow = 20;
				}
		}
		
		
		// Uses ptoShow as set above. For a theme outside 1 to 3 none of these branches runs, so
		// the preview sprite keeps its previous atlas and name.
		if(onTheme == 1){
			// GetComponentInChildren searches the slot object and its descendants. Both the atlas
			// and the name are set so that the preview draws from this theme's atlas.
			PrizeSprite = Column1Objects[ptoShow].GetComponentInChildren(typeof(UISprite)) as UISprite;
			Scripts.IM.pSprite.atlas = C1Atlas;
			Scripts.IM.pSprite.spriteName = PrizeSprite.spriteName;
		}else if(onTheme == 2){
			PrizeSprite = Column2Objects[ptoShow].GetComponentInChildren(typeof(UISprite)) as UISprite;
			Scripts.IM.pSprite.atlas = C2Atlas;
			Scripts.IM.pSprite.spriteName = PrizeSprite.spriteName;
		}else if(onTheme == 3){
			PrizeSprite = Column3Objects[ptoShow].GetComponentInChildren(typeof(UISprite)) as UISprite;
			// Logs the theme 3 sprite name to the console. The other themes have no such log.
			print(PrizeSprite.spriteName);
			Scripts.IM.pSprite.atlas = C3Atlas;
			Scripts.IM.pSprite.spriteName = PrizeSprite.spriteName;
		}
	
	}
	
	/// <summary>
	/// Marks as won the slot whose number equals the current theme's prize count. That is the slot
	/// SetUpPrize previewed when the count was one lower. For example, c1prizeNumb 5 sets
	/// Column1Prize5Won to 1. A count of 0 or above 20 marks nothing, yet the display refresh and
	/// the save still run.
	/// </summary>
	public virtual void ParsePrize(){
		int onTheme = Scripts.PD.theme;
		if(onTheme == 1){
			int thePrize = Scripts.PD.c1prizeNumb;
			// Counts 1 to 20 each set the field with the same number. Setting an already won slot
			// again leaves it at 1.
			if(thePrize == 1)
				Column1Prize1Won = 1;
				else if(thePrize == 2)
					Column1Prize2Won = 1;
				else if(thePrize == 3)
					Column1Prize3Won = 1;
				else if(thePrize == 4)
					Column1Prize4Won = 1;
				else if(thePrize == 5)
					Column1Prize5Won = 1;
				else if(thePrize == 6)
					Column1Prize6Won = 1;
				else if(thePrize == 7)
					Column1Prize7Won = 1;
				else if(thePrize == 8)
					Column1Prize8Won = 1;
				else if(thePrize == 9)
					Column1Prize9Won = 1;
				else if(thePrize == 10)
					Column1Prize10Won = 1;
				else if(thePrize == 11)
					Column1Prize11Won = 1;
				else if(thePrize == 12)
					Column1Prize12Won = 1;
				else if(thePrize == 13)
					Column1Prize13Won = 1;
				else if(thePrize == 14)
					Column1Prize14Won = 1;
				else if(thePrize == 15)
					Column1Prize15Won = 1;
				else if(thePrize == 16)
					Column1Prize16Won = 1;
				else if(thePrize == 17)
					Column1Prize17Won = 1;
				else if(thePrize == 18)
					Column1Prize18Won = 1;
				else if(thePrize == 19)
					Column1Prize19Won = 1;
				else if(thePrize == 20)
					Column1Prize20Won = 1;
		}else if(onTheme == 2){
			int thePrize = Scripts.PD.c2prizeNumb;
			// Same count-to-field mapping for theme 2.
			if(thePrize == 1)
				Column2Prize1Won = 1;
				else if(thePrize == 2)
					Column2Prize2Won = 1;
				else if(thePrize == 3)
					Column2Prize3Won = 1;
				else if(thePrize == 4)
					Column2Prize4Won = 1;
				else if(thePrize == 5)
					Column2Prize5Won = 1;
				else if(thePrize == 6)
					Column2Prize6Won = 1;
				else if(thePrize == 7)
					Column2Prize7Won = 1;
				else if(thePrize == 8)
					Column2Prize8Won = 1;
				else if(thePrize == 9)
					Column2Prize9Won = 1;
				else if(thePrize == 10)
					Column2Prize10Won = 1;
				else if(thePrize == 11)
					Column2Prize11Won = 1;
				else if(thePrize == 12)
					Column2Prize12Won = 1;
				else if(thePrize == 13)
					Column2Prize13Won = 1;
				else if(thePrize == 14)
					Column2Prize14Won = 1;
				else if(thePrize == 15)
					Column2Prize15Won = 1;
				else if(thePrize == 16)
					Column2Prize16Won = 1;
				else if(thePrize == 17)
					Column2Prize17Won = 1;
				else if(thePrize == 18)
					Column2Prize18Won = 1;
				else if(thePrize == 19)
					Column2Prize19Won = 1;
				else if(thePrize == 20)
					Column2Prize20Won = 1;
		}else if(onTheme == 3){
			int thePrize = Scripts.PD.c3prizeNumb;
			// Same count-to-field mapping for theme 3.
			if(thePrize == 1)
				Column3Prize1Won = 1;
				else if(thePrize == 2)
					Column3Prize2Won = 1;
				else if(thePrize == 3)
					Column3Prize3Won = 1;
				else if(thePrize == 4)
					Column3Prize4Won = 1;
				else if(thePrize == 5)
					Column3Prize5Won = 1;
				else if(thePrize == 6)
					Column3Prize6Won = 1;
				else if(thePrize == 7)
					Column3Prize7Won = 1;
				else if(thePrize == 8)
					Column3Prize8Won = 1;
				else if(thePrize == 9)
					Column3Prize9Won = 1;
				else if(thePrize == 10)
					Column3Prize10Won = 1;
				else if(thePrize == 11)
					Column3Prize11Won = 1;
				else if(thePrize == 12)
					Column3Prize12Won = 1;
				else if(thePrize == 13)
					Column3Prize13Won = 1;
				else if(thePrize == 14)
					Column3Prize14Won = 1;
				else if(thePrize == 15)
					Column3Prize15Won = 1;
				else if(thePrize == 16)
					Column3Prize16Won = 1;
				else if(thePrize == 17)
					Column3Prize17Won = 1;
				else if(thePrize == 18)
					Column3Prize18Won = 1;
				else if(thePrize == 19)
					Column3Prize19Won = 1;
				else if(thePrize == 20)
					Column3Prize20Won = 1;
		}
	
		// Visibility is refreshed before saving. Both calls cover all three themes, not just the
		// current one.
		SetCol();
		SaveColData();
		
	}
	
	/// <summary>
	/// Activates the object of every slot whose flag is exactly 1, across all three themes. It only
	/// ever turns objects on. A flag reset to 0 leaves an object that is already shown still
	/// active, until other code hides it.
	/// </summary>
	public virtual void SetCol(){
		
		if(Column1Prize1Won == 1){
			Column1Objects[1].SetActive(true);
		}
		if(Column1Prize2Won == 1){
			Column1Objects[2].SetActive(true);
		}
		if(Column1Prize3Won == 1){
			Column1Objects[3].SetActive(true);
		}
		if(Column1Prize4Won == 1){
			Column1Objects[4].SetActive(true);
		}
		if(Column1Prize5Won == 1){
			Column1Objects[5].SetActive(true);
		}
		if(Column1Prize6Won == 1){
			Column1Objects[6].SetActive(true);
		}
		if(Column1Prize7Won == 1){
			Column1Objects[7].SetActive(true);
		}
		if(Column1Prize8Won == 1){
			Column1Objects[8].SetActive(true);
		}
		if(Column1Prize9Won == 1){
			Column1Objects[9].SetActive(true);
		}
		if(Column1Prize10Won == 1){
			Column1Objects[10].SetActive(true);
		}		
		if(Column1Prize11Won == 1){
			Column1Objects[11].SetActive(true);
		}
		if(Column1Prize12Won == 1){
			Column1Objects[12].SetActive(true);
		}
		if(Column1Prize13Won == 1){
			Column1Objects[13].SetActive(true);
		}
		if(Column1Prize14Won == 1){
			Column1Objects[14].SetActive(true);
		}
		if(Column1Prize15Won == 1){
			Column1Objects[15].SetActive(true);
		}
		if(Column1Prize16Won == 1){
			Column1Objects[16].SetActive(true);
		}
		if(Column1Prize17Won == 1){
			Column1Objects[17].SetActive(true);
		}
		if(Column1Prize18Won == 1){
			Column1Objects[18].SetActive(true);
		}
		if(Column1Prize19Won == 1){
			Column1Objects[19].SetActive(true);
		}
		if(Column1Prize20Won == 1){
			Column1Objects[20].SetActive(true);
		}
		
		// Theme 2 pass over indices 1 to 20 of Column2Objects.
		if(Column2Prize1Won == 1){
			Column2Objects[1].SetActive(true);
		}
		if(Column2Prize2Won == 1){
			Column2Objects[2].SetActive(true);
		}
		if(Column2Prize3Won == 1){
			Column2Objects[3].SetActive(true);
		}
		if(Column2Prize4Won == 1){
			Column2Objects[4].SetActive(true);
		}
		if(Column2Prize5Won == 1){
			Column2Objects[5].SetActive(true);
		}
		if(Column2Prize6Won == 1){
			Column2Objects[6].SetActive(true);
		}
		if(Column2Prize7Won == 1){
			Column2Objects[7].SetActive(true);
		}
		if(Column2Prize8Won == 1){
			Column2Objects[8].SetActive(true);
		}
		if(Column2Prize9Won == 1){
			Column2Objects[9].SetActive(true);
		}
		if(Column2Prize10Won == 1){
			Column2Objects[10].SetActive(true);
		}		
		if(Column2Prize11Won == 1){
			Column2Objects[11].SetActive(true);
		}
		if(Column2Prize12Won == 1){
			Column2Objects[12].SetActive(true);
		}
		if(Column2Prize13Won == 1){
			Column2Objects[13].SetActive(true);
		}
		if(Column2Prize14Won == 1){
			Column2Objects[14].SetActive(true);
		}
		if(Column2Prize15Won == 1){
			Column2Objects[15].SetActive(true);
		}
		if(Column2Prize16Won == 1){
			Column2Objects[16].SetActive(true);
		}
		if(Column2Prize17Won == 1){
			Column2Objects[17].SetActive(true);
		}
		if(Column2Prize18Won == 1){
			Column2Objects[18].SetActive(true);
		}
		if(Column2Prize19Won == 1){
			Column2Objects[19].SetActive(true);
		}
		if(Column2Prize20Won == 1){
			Column2Objects[20].SetActive(true);
		}
		
		
		// Theme 3 pass over indices 1 to 20 of Column3Objects.
		if(Column3Prize1Won == 1){
			Column3Objects[1].SetActive(true);
		}
		if(Column3Prize2Won == 1){
			Column3Objects[2].SetActive(true);
		}
		if(Column3Prize3Won == 1){
			Column3Objects[3].SetActive(true);
		}
		if(Column3Prize4Won == 1){
			Column3Objects[4].SetActive(true);
		}
		if(Column3Prize5Won == 1){
			Column3Objects[5].SetActive(true);
		}
		if(Column3Prize6Won == 1){
			Column3Objects[6].SetActive(true);
		}
		if(Column3Prize7Won == 1){
			Column3Objects[7].SetActive(true);
		}
		if(Column3Prize8Won == 1){
			Column3Objects[8].SetActive(true);
		}
		if(Column3Prize9Won == 1){
			Column3Objects[9].SetActive(true);
		}
		if(Column3Prize10Won == 1){
			Column3Objects[10].SetActive(true);
		}		
		if(Column3Prize11Won == 1){
			Column3Objects[11].SetActive(true);
		}
		if(Column3Prize12Won == 1){
			Column3Objects[12].SetActive(true);
		}
		if(Column3Prize13Won == 1){
			Column3Objects[13].SetActive(true);
		}
		if(Column3Prize14Won == 1){
			Column3Objects[14].SetActive(true);
		}
		if(Column3Prize15Won == 1){
			Column3Objects[15].SetActive(true);
		}
		if(Column3Prize16Won == 1){
			Column3Objects[16].SetActive(true);
		}
		if(Column3Prize17Won == 1){
			Column3Objects[17].SetActive(true);
		}
		if(Column3Prize18Won == 1){
			Column3Objects[18].SetActive(true);
		}
		if(Column3Prize19Won == 1){
			Column3Objects[19].SetActive(true);
		}
		if(Column3Prize20Won == 1){
			Column3Objects[20].SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Writes all 60 flags on every call, under keys of the form c{theme}p{slot}. LoadColData reads
	/// the same keys, so a rename here must be mirrored there or the stored progress reads back as
	/// 0.
	/// </summary>
	public virtual void SaveColData(){
	//Collection 1
		PlayerPrefs.SetInt("c1p1",Column1Prize1Won);
		PlayerPrefs.SetInt("c1p2",Column1Prize2Won);
		PlayerPrefs.SetInt("c1p3",Column1Prize3Won);
		PlayerPrefs.SetInt("c1p4",Column1Prize4Won);
		PlayerPrefs.SetInt("c1p5",Column1Prize5Won);
		PlayerPrefs.SetInt("c1p6",Column1Prize6Won);
		PlayerPrefs.SetInt("c1p7",Column1Prize7Won);
		PlayerPrefs.SetInt("c1p8",Column1Prize8Won);
		PlayerPrefs.SetInt("c1p9",Column1Prize9Won);
		PlayerPrefs.SetInt("c1p10",Column1Prize10Won);
		PlayerPrefs.SetInt("c1p11",Column1Prize11Won);
		PlayerPrefs.SetInt("c1p12",Column1Prize12Won);
		PlayerPrefs.SetInt("c1p13",Column1Prize13Won);
		PlayerPrefs.SetInt("c1p14",Column1Prize14Won);
		PlayerPrefs.SetInt("c1p15",Column1Prize15Won);
		PlayerPrefs.SetInt("c1p16",Column1Prize16Won);
		PlayerPrefs.SetInt("c1p17",Column1Prize17Won);
		PlayerPrefs.SetInt("c1p18",Column1Prize18Won);
		PlayerPrefs.SetInt("c1p19",Column1Prize19Won);
		PlayerPrefs.SetInt("c1p20",Column1Prize20Won);
	// Collection 2
		PlayerPrefs.SetInt("c2p1",Column2Prize1Won);
		PlayerPrefs.SetInt("c2p2",Column2Prize2Won);
		PlayerPrefs.SetInt("c2p3",Column2Prize3Won);
		PlayerPrefs.SetInt("c2p4",Column2Prize4Won);
		PlayerPrefs.SetInt("c2p5",Column2Prize5Won);
		PlayerPrefs.SetInt("c2p6",Column2Prize6Won);
		PlayerPrefs.SetInt("c2p7",Column2Prize7Won);
		PlayerPrefs.SetInt("c2p8",Column2Prize8Won);
		PlayerPrefs.SetInt("c2p9",Column2Prize9Won);
		PlayerPrefs.SetInt("c2p10",Column2Prize10Won);
		PlayerPrefs.SetInt("c2p11",Column2Prize11Won);
		PlayerPrefs.SetInt("c2p12",Column2Prize12Won);
		PlayerPrefs.SetInt("c2p13",Column2Prize13Won);
		PlayerPrefs.SetInt("c2p14",Column2Prize14Won);
		PlayerPrefs.SetInt("c2p15",Column2Prize15Won);
		PlayerPrefs.SetInt("c2p16",Column2Prize16Won);
		PlayerPrefs.SetInt("c2p17",Column2Prize17Won);
		PlayerPrefs.SetInt("c2p18",Column2Prize18Won);
		PlayerPrefs.SetInt("c2p19",Column2Prize19Won);
		PlayerPrefs.SetInt("c2p20",Column2Prize20Won);
	//collection 3
		PlayerPrefs.SetInt("c3p1",Column3Prize1Won);
		PlayerPrefs.SetInt("c3p2",Column3Prize2Won);
		PlayerPrefs.SetInt("c3p3",Column3Prize3Won);
		PlayerPrefs.SetInt("c3p4",Column3Prize4Won);
		PlayerPrefs.SetInt("c3p5",Column3Prize5Won);
		PlayerPrefs.SetInt("c3p6",Column3Prize6Won);
		PlayerPrefs.SetInt("c3p7",Column3Prize7Won);
		PlayerPrefs.SetInt("c3p8",Column3Prize8Won);
		PlayerPrefs.SetInt("c3p9",Column3Prize9Won);
		PlayerPrefs.SetInt("c3p10",Column3Prize10Won);
		PlayerPrefs.SetInt("c3p11",Column3Prize11Won);
		PlayerPrefs.SetInt("c3p12",Column3Prize12Won);
		PlayerPrefs.SetInt("c3p13",Column3Prize13Won);
		PlayerPrefs.SetInt("c3p14",Column3Prize14Won);
		PlayerPrefs.SetInt("c3p15",Column3Prize15Won);
		PlayerPrefs.SetInt("c3p16",Column3Prize16Won);
		PlayerPrefs.SetInt("c3p17",Column3Prize17Won);
		PlayerPrefs.SetInt("c3p18",Column3Prize18Won);
		PlayerPrefs.SetInt("c3p19",Column3Prize19Won);
		PlayerPrefs.SetInt("c3p20",Column3Prize20Won);
	}
	
	/// <summary>
	/// Restores all 60 flags. PlayerPrefs.GetInt returns 0 for a missing key, so with no saved data
	/// every slot starts as not won. SetCol also treats any stored value other than 1 as not won.
	/// </summary>
	public virtual void LoadColData(){
	//Collection 1
		Column1Prize1Won = PlayerPrefs.GetInt("c1p1");
		Column1Prize2Won = PlayerPrefs.GetInt("c1p2");
		Column1Prize3Won = PlayerPrefs.GetInt("c1p3");
		Column1Prize4Won = PlayerPrefs.GetInt("c1p4");
		Column1Prize5Won = PlayerPrefs.GetInt("c1p5");
		Column1Prize6Won = PlayerPrefs.GetInt("c1p6");
		Column1Prize7Won = PlayerPrefs.GetInt("c1p7");
		Column1Prize8Won = PlayerPrefs.GetInt("c1p8");
		Column1Prize9Won = PlayerPrefs.GetInt("c1p9");
		Column1Prize10Won = PlayerPrefs.GetInt("c1p10");
		Column1Prize11Won = PlayerPrefs.GetInt("c1p11");
		Column1Prize12Won = PlayerPrefs.GetInt("c1p12");
		Column1Prize13Won = PlayerPrefs.GetInt("c1p13");
		Column1Prize14Won = PlayerPrefs.GetInt("c1p14");
		Column1Prize15Won = PlayerPrefs.GetInt("c1p15");
		Column1Prize16Won = PlayerPrefs.GetInt("c1p16");
		Column1Prize17Won = PlayerPrefs.GetInt("c1p17");
		Column1Prize18Won = PlayerPrefs.GetInt("c1p18");
		Column1Prize19Won = PlayerPrefs.GetInt("c1p19");
		Column1Prize20Won = PlayerPrefs.GetInt("c1p20");
	//Collection 2
		Column2Prize1Won = PlayerPrefs.GetInt("c2p1");
		Column2Prize2Won = PlayerPrefs.GetInt("c2p2");
		Column2Prize3Won = PlayerPrefs.GetInt("c2p3");
		Column2Prize4Won = PlayerPrefs.GetInt("c2p4");
		Column2Prize5Won = PlayerPrefs.GetInt("c2p5");
		Column2Prize6Won = PlayerPrefs.GetInt("c2p6");
		Column2Prize7Won = PlayerPrefs.GetInt("c2p7");
		Column2Prize8Won = PlayerPrefs.GetInt("c2p8");
		Column2Prize9Won = PlayerPrefs.GetInt("c2p9");
		Column2Prize10Won = PlayerPrefs.GetInt("c2p10");
		Column2Prize11Won = PlayerPrefs.GetInt("c2p11");
		Column2Prize12Won = PlayerPrefs.GetInt("c2p12");
		Column2Prize13Won = PlayerPrefs.GetInt("c2p13");
		Column2Prize14Won = PlayerPrefs.GetInt("c2p14");
		Column2Prize15Won = PlayerPrefs.GetInt("c2p15");
		Column2Prize16Won = PlayerPrefs.GetInt("c2p16");
		Column2Prize17Won = PlayerPrefs.GetInt("c2p17");
		Column2Prize18Won = PlayerPrefs.GetInt("c2p18");
		Column2Prize19Won = PlayerPrefs.GetInt("c2p19");
		Column2Prize20Won = PlayerPrefs.GetInt("c2p20");
	//Collection 3
		Column3Prize1Won = PlayerPrefs.GetInt("c3p1");
		Column3Prize2Won = PlayerPrefs.GetInt("c3p2");
		Column3Prize3Won = PlayerPrefs.GetInt("c3p3");
		Column3Prize4Won = PlayerPrefs.GetInt("c3p4");
		Column3Prize5Won = PlayerPrefs.GetInt("c3p5");
		Column3Prize6Won = PlayerPrefs.GetInt("c3p6");
		Column3Prize7Won = PlayerPrefs.GetInt("c3p7");
		Column3Prize8Won = PlayerPrefs.GetInt("c3p8");
		Column3Prize9Won = PlayerPrefs.GetInt("c3p9");
		Column3Prize10Won = PlayerPrefs.GetInt("c3p10");
		Column3Prize11Won = PlayerPrefs.GetInt("c3p11");
		Column3Prize12Won = PlayerPrefs.GetInt("c3p12");
		Column3Prize13Won = PlayerPrefs.GetInt("c3p13");
		Column3Prize14Won = PlayerPrefs.GetInt("c3p14");
		Column3Prize15Won = PlayerPrefs.GetInt("c3p15");
		Column3Prize16Won = PlayerPrefs.GetInt("c3p16");
		Column3Prize17Won = PlayerPrefs.GetInt("c3p17");
		Column3Prize18Won = PlayerPrefs.GetInt("c3p18");
		Column3Prize19Won = PlayerPrefs.GetInt("c3p19");
		Column3Prize20Won = PlayerPrefs.GetInt("c3p20");
		// Shows the restored collection. Because SetCol never hides objects, slots already active
		// in the scene stay active even if their loaded flag is 0.
		SetCol();
	}
}
