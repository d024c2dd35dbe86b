/*
 * Runs the main menu: picking a ninja, buying and showing outfit parts, belts, stat upgrades and
 * locations, and preparing a fight. All progress lives in PlayerPrefs, with keys built from a
 * prefix plus a ninja, item or location index. The GlobalStack static fields carry the choices
 * into the fight scene. Start loads saved state, builds the screens and restores the chosen
 * outfit, and each button handler writes PlayerPrefs first and then calls the matching
 * Set...Interface method to redraw. The Change* methods move a "shown" index through the
 * materials, and the Select* methods copy it into the "select" index that is kept.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{
    //MATERIALS
    [Header("Материалы")]
    public Material[] materialsM;
    public Material[] materialsW;
    //PERSONS
    [Header("Персонажи")]
    public GameObject[] persons;//Все возможные обьекты которые надо переключать
    public Animator [] animators;//Аниматоры на персонажах
    /// <summary>
    /// True picks materialsM and namesM for that ninja; false picks materialsW and namesW.
    /// </summary>
    public bool[] genderPlayer;
    public bool[] genderEnemy;
    //Кимоно
    public Renderer[] personsMeshKimono;//Обхекты рендеров обьектов для выбора
    //Повязка
    public Renderer[] personsMeshBondage;//Обхекты рендеров обьектов для выбора
    //Перчатки
    public Renderer[] personsMeshGloves;//Обхекты рендеров обьектов для выбора
    //Штаны
    public Renderer[] personsMeshPants;//Обхекты рендеров обьектов для выбора

    /// <summary>
    /// Renderers for the enemy models, indexed by the enemy model number picked in GenerateEnemy.
    /// </summary>
    public Renderer[] enemyMeshKimono;
    public Renderer[] enemyMeshBondage;
    public Renderer[] enemyMeshGloves;
    public Renderer[] enemyMeshPants;
    public Renderer[] enemyMeshBelt;

    [Header("Стоимость и зависимости")]
    public int[] costGloves;
    public int[] costBondage;
    public int[] costKimono;
    public int[] costPants;
    /// <summary>
    /// Belt level of the selected ninja, reloaded from PlayerPrefs before each use; maxbeltlvl - 1
    /// is the highest level.
    /// </summary>
    public int beltlvl = 0;
    public int maxbeltlvl = 0;
    /// <summary>
    /// Indexed by belt level: the highest damage and stamina upgrade level that belt allows.
    /// GenerateShop compares starting stats against them.
    /// </summary>
    public int[] maxdamage;//playernormaldamage,playermiddledamage,playerlargedamage,
    public int[] maxstamina;//playernormalstamina,playermiddlestamina,playerlargestamina,


    [Header("Счетчики для магазина")]
    int SelectedNinja;
    /// <summary>
    /// "shown" indices are the variant on display, and "select" indices are the one the player
    /// chose. The four slots use button indices 0 bondage, 1 kimono, 2 gloves, 3 pants.
    /// </summary>
    int shownBondage;
    int shownGloves;
    int shownKimono;
    int shownPants;
    int selectBondage;
    int selectGloves;
    int selectKimono;
    int selectPants;
    /// <summary>
    /// Ownership flags per variant for the current ninja (1 = owned), rebuilt by LoadMarket each
    /// time the ninja changes.
    /// </summary>
    int[] myCustomKimono;
    int[] myCustomBondage;
    int[] myCustomGloves;
    int[] myCustomPants;
    //COSTS
    public int animcountneed;
    int animcountcurrent;
    [Header("Кнопки для покупки кастомизации")]
    public GameObject[] btnBuyCustoms;
    public GameObject[] btnSelectCustoms;
    public GameObject[] btnSelectedCustoms;
    public Text[] textCosts;
    public Sprite[] beltSprite;
    public Image beltImage;

    [Header("Экраны")]
    public GameObject Panel_LocationSelect;
    public GameObject Panel_LeagueSelect;
    public GameObject Panel_NinjaSelect;
    public GameObject Panel_Welcome;
    GameObject NextPanel;
    public Text Text_Money;
    //NinjaSelect
    public GameObject[] Model_Ninja;
    public GameObject BTN_NextNinja;
    public GameObject BTN_PreviousNinja;
    public GameObject BTN_BuyNinja;
    public GameObject BTN_SelectNinja;
    public Text Text_NinjaCost;
    public Text beltlvlText;
    public Text beltCostText;
    public Image Bar_Boom;
    public Image Bar_Boom_Gray;
    public Image Bar_HP;
    public Image Bar_Hp_Gray;
    public GameObject BTN_BuyBoom;
    public GameObject BTN_BuyHP;
    public GameObject BTN_BYBELT;
    public Text Text_BuyBoomCost;
    public Text Text_BuyHPCost;
    /// <summary>
    /// Indexed by ninja number; index 0 costs nothing, and Start marks ninja 0 as owned.
    /// </summary>
    int[] NinjaCosts = { 0, 500, 500, 500, 1000, 1000, 1000 };//Цена нинзя

    int[] LocationCosts = { 0, 2000, 2000, 2000 };//Цена арены
    /// <summary>
    /// Indexed by the current stat level, so the price of going from level 3 to 4 is
    /// UpgradeCosts[3] = 250.
    /// </summary>
    int[] UpgradeCosts = { 100, 150, 200, 250, 300, 350, 400, 450, 500, 1000000 };//Цена прокачки

    /// <summary>
    /// Indexed by the current belt level: the price of moving up from it.
    /// </summary>
    int[] BeltCosts = { 120, 120, 200, 300, 420, 560, 720, 900};//Цена прокачки

    string[] namesM = {"Crouching Tiger","Hidden Dragon", "Hokama", "Oni", "Chuck", "Wilson", "Benny", "Dolph", "Jean-Claude","Chiba"};
    string[] namesW = { "Amaterasu", "Sakkura", "Mitsuki", "Maka", "Dji", "Lin","Song" };

    /// <summary>
    /// Order matters: Loader runs before anything reads GlobalStack, and LoadMarket must fill the
    /// ownership arrays before the Change* calls index them.
    /// </summary>
    void Start ()
    {
		//LOADER AND SAVER START
		GlobalStack.Loader ();
		// Ninja 0 is marked owned on every start, so there is always a selectable ninja.
		PlayerPrefs.SetInt ("openninja0",1);
		SelectedNinja = PlayerPrefs.GetInt ("ninja_player", 0);
		SetNinjaSelectionInterface ();
        GlobalStack.fights = PlayerPrefs.GetInt("fightcount");
        // If no name is saved for this ninja, a random one is shown; SetFightScreen then saves it.
        if (!PlayerPrefs.HasKey("CharName"+SelectedNinja))
        {
            CharacterName1.text = RandomName(false);
            CharacterName.text = CharacterName1.text;
           }
        else
        {
            CharacterName.text = PlayerPrefs.GetString("CharName" + SelectedNinja);
            CharacterName1.text = PlayerPrefs.GetString("CharName" + SelectedNinja);
        }


    
        //LOADER AND SAVER END
        
        PlayerPrefs.SetInt ("openlocation0", 1);
		SelectedLocation = PlayerPrefs.GetInt ("location", 0);
		SetLocationSelectionInterface ();
		// Starting stats and belts for the shop ninjas are rolled once per install; the
		// "GenerateShop" flag stops later starts from rerolling them.
		if (PlayerPrefs.GetInt ("GenerateShop") == 0) {
			GenerateShop ();
			PlayerPrefs.SetInt ("GenerateShop", 1);
		}
		SetFightScreen ();
		money_Update ();
		enemyninja_level = PlayerPrefs.GetInt ("ninja_enemy");
		// A stored 1 skips the welcome panel once and goes straight to ninja selection; the flag
		// is then cleared so later starts show the welcome panel again.
		if (PlayerPrefs.GetInt ("NotFirstRun") == 1) {
			Panel_Welcome.SetActive (false);
			Panel_NinjaSelect.SetActive (true);

			PlayerPrefs.SetInt ("NotFirstRun", 0);
		}

		// Default screen after ninja selection; _SetWindowAfterNinjaSelect can change it.
		NextPanel = Panel_LocationSelect;
		gameLevelCurrent = PlayerPrefs.GetInt ("GameLvlCurrent", 0);
		SetCurrentGetEnded ();
        LoadMarket();
        // LoadMarket left every shown index where it was, so these calls step by the saved
        // selection to reach it. Shown indices are then set directly, and Select* copies them into
        // the select fields and GlobalStack.
        ChangeBondage(GlobalStack.selectbondage);
        ChangeGloves(GlobalStack.selectgloves);
        ChangeKimono(GlobalStack.selectkimono);
        ChangePants(GlobalStack.selectpants);
        shownBondage = GlobalStack.selectbondage;
        shownGloves = GlobalStack.selectgloves;
        shownKimono = GlobalStack.selectkimono;
        shownPants = GlobalStack.selectpants;
        SelectBondage();
        SelectPants();
        SelectKimono();
        SelectGloves();
       

    }

	/// <summary>
	/// Rolls starting stats for every ninja except 0. The point budget scales with price: 500 gives
	/// (0.5 * 6) = 3 points and 1000 gives 6. The points are split between health and damage, and
	/// the starting belt is derived from them.
	/// </summary>
	public void GenerateShop(){
		for (int a = 1; a < NinjaCosts.Length; a++) {
			int points = (int)((NinjaCosts [a] / 1000f) * 6f);
			// Health gets 0 to points-1 and damage gets the rest, so the two always add up to
			// points and damage is never 0 when points > 0.
			int hp = UnityEngine.Random.RandomRange (0, points);
			int damage = points - hp;
			PlayerPrefs.SetInt("stats_ninja_hp_"+a, hp);
			PlayerPrefs.SetInt("stats_ninja_damagemultiplier_"+a, damage);
			// The belt counts how many leading maxdamage entries the damage exceeds, stopping at
			// the first it does not. The count then continues from that belt through maxstamina
			// while health exceeds each entry. A belt therefore needs both stats to be above its
			// earlier caps.
			int belt = 0;
			for (int q=0; q < maxdamage.Length; q++) {
				if (damage > maxdamage [q]){
					belt += 1;
				}
				else {
					break;
				}
			}
			for (int q=belt; q < maxdamage.Length; q++) {
				if (hp > maxstamina [q]){
					belt += 1;
				}
				else {
					break;
				}
			}
			// This belt level is stored per ninja and later read by SetNinjaSelectionInterface and
			// the purchase methods.
			PlayerPrefs.SetInt ("beltlevel" + a, belt);
		}
	}

    void Update () 
	{
        // Each time the counter passes the threshold there is a 50% chance of triggering "action"
        // with "random" set to 0, 1 or 2 (Range(0, 3) on ints excludes 3). The counter is reset
        // either way.
        if (animcountcurrent > animcountneed)
        {
            if (UnityEngine.Random.Range(0, 100) < 50)
            {
                animators[SelectedNinja].SetTrigger("action");
                animators[SelectedNinja].SetFloat("random", UnityEngine.Random.Range(0, 3));
            }
            animcountcurrent = 0;
        }
        }
    /// <summary>
    /// Rebuilds ownership for the selected ninja. Keys join prefix, variant and ninja number as
    /// plain strings, so variant 2 of ninja 3 reads "gloves23". Variant 0 of each slot is always
    /// owned.
    /// </summary>
    public void LoadMarket()
    {
        myCustomGloves = new int[materialsM.Length];
        myCustomKimono = new int[materialsM.Length];
        myCustomBondage = new int[materialsM.Length];
        myCustomPants = new int[materialsM.Length];
        for (int i=1; i < myCustomGloves.Length; i++)
        {
            myCustomGloves[i] = PlayerPrefs.GetInt("gloves" + i+SelectedNinja, 0);
        }
        myCustomGloves[0] = 1;
        myCustomKimono[0] = 1;
        myCustomBondage[0] = 1;
        myCustomPants[0] = 1;
        for (int i = 1; i < myCustomKimono.Length; i++)
        {
            myCustomKimono[i] = PlayerPrefs.GetInt("kimono" + i + SelectedNinja, 0);
        }
        for (int i = 1; i < myCustomBondage.Length; i++)
        {
            myCustomBondage[i] = PlayerPrefs.GetInt("bondage" + i + SelectedNinja, 0);
        }
        for (int i = 1; i < myCustomPants.Length; i++)
        {
            myCustomPants[i] = PlayerPrefs.GetInt("pants" + i + SelectedNinja, 0);
        }
        // A step of 0 keeps every shown index in place but redraws buy/select buttons, prices and
        // materials against the new ownership data.
        ChangeBondage(0);
        ChangeGloves(0);
        ChangeKimono(0);
        ChangePants(0);
    }
    /// <summary>
    /// Builds a name from a fixed prefix, a letter from A to Y (Next excludes 'Z') and a number
    /// from 10 to 99, for example "Tin Man Q42". Any i outside 0..3 returns an empty string.
    /// </summary>
    string RandomName(int i)
    {      
        string name = string.Empty;
        System.Random rand = new System.Random();
        switch (i)
        {
            case 0:name = "Аutomaton " + (char)rand.Next('A','Z') + UnityEngine.Random.Range(10,100).ToString();   break;
            case 1: name = "Tin Man " + (char)rand.Next('A', 'Z') + UnityEngine.Random.Range(10, 100).ToString(); break;
            case 2: name = "Arcee " + (char)rand.Next('A', 'Z') + UnityEngine.Random.Range(10, 100).ToString(); break;
            case 3: name = "Pretty " + (char)rand.Next('A', 'Z') + UnityEngine.Random.Range(10, 100).ToString(); break;
        }
        return name;
    }
    /// <summary>
    /// Picks a random name from the male or female list. The player's gender comes from
    /// SelectedNinja, and the enemy's from enemyninja_model, which GenerateEnemy sets first.
    /// </summary>
    string RandomName(bool enemy)//если врая
    {
        string name = string.Empty;
        if (!enemy)
        {
            if (genderPlayer[SelectedNinja])
                name = namesM[UnityEngine.Random.Range(0, namesM.Length)];
            else
                name = namesW[UnityEngine.Random.Range(0, namesW.Length)];

        }
        else
        {
            if (genderEnemy[enemyninja_model])
                name = namesM[UnityEngine.Random.Range(0, namesM.Length)];
            else
                name = namesW[UnityEngine.Random.Range(0, namesW.Length)];
        }
        return name;
    }
	/// <summary>
	/// Redraws the whole ninja screen from PlayerPrefs: navigation buttons, belt, ownership, stat
	/// bars and upgrade prices. It also publishes belt, HP level and damage level to GlobalStack
	/// for the fight.
	/// </summary>
	public void SetNinjaSelectionInterface() {
		// Hiding Next at the last ninja and Previous at 0 is what keeps _ChangeNinja's ±1 steps
		// inside the arrays.
		if (SelectedNinja >= Model_Ninja.Length - 1) {
			BTN_NextNinja.SetActive (false);
		} else {
			BTN_NextNinja.SetActive (true);
		}

		if (SelectedNinja > 0) {
			BTN_PreviousNinja.SetActive (true);
		} else {
			BTN_PreviousNinja.SetActive (false);
		}
		beltlvl = PlayerPrefs.GetInt("beltlevel" + SelectedNinja);
		GlobalStack.beltlevel = beltlvl;
		// At the top belt (maxbeltlvl - 1) the belt button is hidden, matching the guard in
		// _TryToBuyBelt.
		if (beltlvl == (maxbeltlvl - 1)) {
			BTN_BYBELT.SetActive(false);
		} else {
			BTN_BYBELT.SetActive(true);
		}
		for (int i = 0; i < Model_Ninja.Length; i++) {
			if (i == SelectedNinja) {
				Model_Ninja [i].SetActive (true);
			} else {
				Model_Ninja [i].SetActive (false);
			}
		}
		// A locked ninja shows its price and hides select and belt buttons; the HP and damage buy
		// buttons below are also hidden for it.
		if (PlayerPrefs.GetInt ("openninja" + SelectedNinja) == 0) {
			BTN_BuyNinja.SetActive (true);
			Text_NinjaCost.text = NinjaCosts [SelectedNinja].ToString ();
			BTN_SelectNinja.SetActive (false);
			BTN_BYBELT.SetActive (false);
		} else {
			BTN_BuyNinja.SetActive (false);
			BTN_SelectNinja.SetActive (true);
		}
		//Бары и цена апгрейда
		//стамина
		int hplvl = PlayerPrefs.GetInt("stats_ninja_hp_"+SelectedNinja);
		// Each level fills one eighth of the bar, so level 3 gives 0.375 and level 8 fills it. The
		// gray bar shows the cap allowed by the current belt.
		Bar_HP.fillAmount = hplvl*0.125f;
		Bar_Hp_Gray.fillAmount = maxstamina[beltlvl]*0.125f;

		// At level 10 or more no upgrade is offered. Below that, the price shows only while the
		// level is under the belt cap, and "Max" shows otherwise.
		if (hplvl >= 10) {
			BTN_BuyHP.SetActive (false);
			Text_BuyHPCost.text = "-";
		} else {
			if (PlayerPrefs.GetInt ("openninja" + SelectedNinja) == 1) {
				BTN_BuyHP.SetActive (true);
			} else {
				BTN_BuyHP.SetActive (false);
			}
			if (hplvl < maxstamina [beltlvl])
				Text_BuyHPCost.text = UpgradeCosts [hplvl].ToString ();
			else
				Text_BuyHPCost.text = "Max";
		}
		GlobalStack.currentHPlvl = hplvl;
		//урон
		int damagelvl = PlayerPrefs.GetInt("stats_ninja_damagemultiplier_"+SelectedNinja);
		Bar_Boom.fillAmount = damagelvl*0.125f;
		Bar_Boom_Gray.fillAmount = maxdamage [beltlvl] * 0.125f;
		if (damagelvl >= 10) {
			BTN_BuyBoom.SetActive (false);
			Text_BuyBoomCost.text = "-";
		} else {
			if (PlayerPrefs.GetInt ("openninja" + SelectedNinja) == 1) {
				BTN_BuyBoom.SetActive (true);
			}else{
				BTN_BuyBoom.SetActive (false);
			}
			if (damagelvl < maxdamage [beltlvl])
				Text_BuyBoomCost.text = UpgradeCosts [damagelvl].ToString ();
			else
				Text_BuyBoomCost.text = "Max";
		}
		GlobalStack.currentDamagelvl = damagelvl;
		// The belt material follows belt level: slot 0 on male models, slot 2 on female ones.
		if (genderPlayer [SelectedNinja]) {
			Material[] mats = personsMeshKimono[SelectedNinja].materials;
			mats[0] = materialsM[beltlvl];
			personsMeshKimono[SelectedNinja].materials = mats;
		}
		else
		{
			Material[] mats = personsMeshKimono[SelectedNinja].materials;
			mats[2] = materialsW[beltlvl];
			personsMeshKimono[SelectedNinja].materials = mats;
		}
		beltImage.sprite = beltSprite[beltlvl];
		// Shown as one-based, so belt 0 of 8 reads "1 / 8". The price shown is for moving up from
		// the current belt.
		beltlvlText.text = (beltlvl + 1).ToString() + " / " + maxbeltlvl.ToString();beltCostText.text = BeltCosts[beltlvl].ToString ();
		Model_Ninja [SelectedNinja].SetActive (true);
    }
    /// <summary>
    /// index is a step (+1 or -1 from the arrow buttons). The name, screen and ownership data are
    /// all reloaded for the new ninja, and LoadMarket redraws the outfit slots.
    /// </summary>
    public void _ChangeNinja(int index)
    {
    SelectedNinja+= index;
        if (!PlayerPrefs.HasKey("CharName" + SelectedNinja))
        {
            CharacterName1.text = RandomName(false);
            CharacterName.text = CharacterName1.text;
        }
        else
        {
            CharacterName.text = PlayerPrefs.GetString("CharName" + SelectedNinja);
            CharacterName1.text = PlayerPrefs.GetString("CharName" + SelectedNinja);
        }
        SetNinjaSelectionInterface();
        LoadMarket();
    }

    /// <summary>
    /// 0 sends the player to location selection after choosing a ninja, 1 to league selection;
    /// other values leave the target unchanged.
    /// </summary>
    public void _SetWindowAfterNinjaSelect(int index)
    {
        if (index == 0)
            NextPanel = Panel_LocationSelect;
        if (index == 1)
            NextPanel = Panel_LeagueSelect;
    }
    /// <summary>
    /// Saves the chosen ninja, hides its model and opens the panel picked by
    /// _SetWindowAfterNinjaSelect (location selection by default).
    /// </summary>
    public void _SelectNinja()
    {
        PlayerPrefs.SetInt("ninja_player", SelectedNinja);
		GlobalStack.selectperson = SelectedNinja;
        Model_Ninja[SelectedNinja].SetActive(false);
        Panel_NinjaSelect.SetActive(false);
        NextPanel.SetActive(true);
		GlobalStack.persongender = genderPlayer [SelectedNinja];
		FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player selected ninja "+SelectedNinja);
    }
    /// <summary>
    /// Переключить кимоно
    /// </summary>
    /// <param name="count"></param>
    public void ChangeKimono(int count)
    {
        // Steps the shown kimono by count with wrap-around: with 8 materials, 7 + 1 gives 0 and 0
        // - 1 gives 7. Buttons and the preview material are then redrawn for that variant.
        animcountcurrent++;
        shownKimono+=count;
        if (shownKimono>=materialsM.Length)
            shownKimono-= materialsM.Length;
        if (shownKimono<0)
            shownKimono = materialsM.Length-1;
        if (myCustomKimono[shownKimono] == 1)
        {
            btnBuyCustoms[1].SetActive(false);
            // The select button is shown only when the shown part differs from the chosen one.
            if (selectKimono != shownKimono)
                btnSelectCustoms[1].SetActive(true);
            else
                btnSelectCustoms[1].SetActive(false);
            textCosts[1].text = "Purchased";
        }
        else
        {
            // An unowned variant is still put on the preview model; only the buy button and price
            // differ.
            btnBuyCustoms[1].SetActive(true);
            btnSelectCustoms[1].SetActive(false);
            textCosts[1].text = costKimono[shownKimono].ToString();
        }
        // The kimono body uses material slot 2 on male models and slot 1 on female ones.
        if (genderPlayer[SelectedNinja])
        {
            Material[] mats = personsMeshKimono[SelectedNinja].materials;
            mats[2] = materialsM[shownKimono];
            personsMeshKimono[SelectedNinja].materials = mats;
        }
        else
        {
            Material[] mats = personsMeshKimono[SelectedNinja].materials;
            mats[1] = materialsW[shownKimono];
            personsMeshKimono[SelectedNinja].materials = mats;
        }
    }
    
    /// <summary>
    /// Переключить штаны
    /// </summary>
    /// <param name="count"></param>
    public void ChangePants(int count)
    {
        // Same stepping and redraw as ChangeKimono. With 8 materials, a step of -1 from 0 gives -1
        // + 8 = 7.
        animcountcurrent++;
        shownPants += count;
        if (shownPants >= materialsM.Length)
            shownPants -= materialsM.Length;
        if (shownPants < 0)
            shownPants += materialsM.Length;
        //паттерны кастома
        if (myCustomPants[shownPants] == 1)
        {
            btnBuyCustoms[3].SetActive(false);
            if (selectPants != shownPants)
                btnSelectCustoms[3].SetActive(true);
            else
                btnSelectCustoms[3].SetActive(false);
            textCosts[3].text = "Purchased";
        }
        else
        {
            btnBuyCustoms[3].SetActive(true);
            btnSelectCustoms[3].SetActive(false);
            textCosts[3].text = costPants[shownPants].ToString();
        }
        //выбираем кастомизацию
        if (genderPlayer[SelectedNinja])
        {
            Material[] mats = personsMeshKimono[SelectedNinja].materials;//штаны в блоке материала одежд(3)
            mats[3] = materialsM[shownPants];
            personsMeshKimono[SelectedNinja].materials = mats;
        }
        else
        {
            Material[] mats = personsMeshKimono[SelectedNinja].materials;//штаны в блоке материала одежд(3)
            mats[3] = materialsW[shownPants];
            personsMeshKimono[SelectedNinja].materials = mats;
        }
    }

    /// <summary>
    /// Переключить бондаж
    /// </summary>
    /// <param name="count"></param>
    public void ChangeBondage(int count)
    {
        // Same stepping and redraw as ChangeKimono, with the bondage renderer's slot 0.
        animcountcurrent++;
        shownBondage+=count;
        if (shownBondage >= materialsM.Length)
            shownBondage -= materialsM.Length;
        if (shownBondage < 0)
            shownBondage += materialsM.Length;
        //паттерны кастома
        if (myCustomBondage[shownBondage] == 1)
        {
            btnBuyCustoms[0].SetActive(false);
            if (selectBondage != shownBondage)
                btnSelectCustoms[0].SetActive(true);
            else
                btnSelectCustoms[0].SetActive(false);
            textCosts[0].text = "Purchased";
        }
        else
        {
            btnBuyCustoms[0].SetActive(true);
            btnSelectCustoms[0].SetActive(false);
            textCosts[0].text = costBondage[shownBondage].ToString();
        }
        //выбираем кастомизацию
        if (genderPlayer[SelectedNinja])
        {
            Material[] mats = personsMeshBondage[SelectedNinja].materials;
            mats[0] = materialsM[shownBondage];
            personsMeshBondage[SelectedNinja].materials = mats;
        }
        else
        {
            Material[] mats = personsMeshBondage[SelectedNinja].materials;
            mats[0] = materialsW[shownBondage];
            personsMeshBondage[SelectedNinja].materials = mats;
        }
    }

    /// <summary>
    /// Переключить перчатки
    /// </summary>
    /// <param name="count"></param>
    public void ChangeGloves(int count)
    {
        // Same stepping and redraw as ChangeKimono, with the gloves renderer's slot 0.
        animcountcurrent++;
        shownGloves+=count;
        if (shownGloves >= materialsM.Length)
            shownGloves-= materialsM.Length;
        if (shownGloves < 0)
            shownGloves += materialsM.Length;

        //паттерны кастома
        if (myCustomGloves[shownGloves] == 1)
        {
            btnBuyCustoms[2].SetActive(false);
            if (selectGloves != shownGloves)
                btnSelectCustoms[2].SetActive(true);
            else
                btnSelectCustoms[2].SetActive(false);
            textCosts[2].text = "Purchased";
        }
        else
        {
            btnBuyCustoms[2].SetActive(true);
            btnSelectCustoms[2].SetActive(false);
            textCosts[2].text = costGloves[shownGloves].ToString();
        }

        //выбираем кастомизацию
        if (genderPlayer[SelectedNinja])
        {
            Material[] mats = personsMeshGloves[SelectedNinja].materials;
            mats[0] = materialsM[shownGloves];
            personsMeshGloves[SelectedNinja].materials = mats;
        }
        else
        {
            Material[] mats = personsMeshGloves[SelectedNinja].materials;
            mats[0] = materialsW[shownGloves];
            personsMeshGloves[SelectedNinja].materials = mats;
        }
    }
    /// <summary>
    /// Commits the shown kimono as the choice; GlobalStack carries it into the fight and into the
    /// next Start.
    /// </summary>
    public void SelectKimono()
    {
        selectKimono = shownKimono;
		GlobalStack.selectkimono = shownKimono;
    }

	/// <summary>
	/// GlobalStack.Saver is called when the application quits.
	/// </summary>
	void OnApplicationQuit() {
		GlobalStack.Saver ();
	}

    public void SelectBondage()
    {
        selectBondage = shownBondage;
		GlobalStack.selectbondage = shownBondage;
		
    }
    public void SelectGloves()
    {
        selectGloves = shownGloves;
		GlobalStack.selectgloves = shownGloves;
    }
    public void SelectPants()
    {
        selectPants = shownPants;
		GlobalStack.selectpants = shownPants;
    }
    /// <summary>
    /// The purchase goes through only if the balance covers the price; the screen is redrawn either
    /// way.
    /// </summary>
    public void _TryToBuyNinja()
    {
        var money = PlayerPrefs.GetInt("money");
        if (money >= NinjaCosts[SelectedNinja])
        {
            money -= NinjaCosts[SelectedNinja];
            PlayerPrefs.SetInt("money", money);
            PlayerPrefs.SetInt("openninja" + SelectedNinja, 1);
			FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player buyed ninja "+SelectedNinja);
        }
        SetNinjaSelectionInterface();
        money_Update();
        animcountcurrent++;
    }
    /// <summary>
    /// Uses the saved belt level, not the field, so the price matches what is stored.
    /// </summary>
    public void _TryToBuyBelt()
    {
		var money = PlayerPrefs.GetInt("money");
		beltlvl = PlayerPrefs.GetInt("beltlevel" + SelectedNinja);
        // The last belt, maxbeltlvl - 1, is the end: nothing is bought past it.
        if (beltlvl < maxbeltlvl-1)
        {
            if (money >= BeltCosts[beltlvl])
            {
                money -= BeltCosts[beltlvl];
                PlayerPrefs.SetInt("money", money);
				PlayerPrefs.SetInt("beltlevel" + SelectedNinja, beltlvl + 1);
				beltlvl += 1;
				FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player buyed belt "+SelectedNinja);
            }
            SetNinjaSelectionInterface();
            money_Update();
            animcountcurrent++;
			// GBNHZshow.Instance.ShowNow is called after every belt attempt below the top belt,
			// whether or not the money sufficed.
			GBNHZshow.Instance.ShowNow ();
        }
    }
    /// <summary>
    /// Buys the gloves variant on display for the current ninja. The flag is saved under the same
    /// joined key LoadMarket reads, and ChangeGloves(0) swaps the buy button for select.
    /// </summary>
    public void _TryToBuySkinGloves()
    {
        var money = PlayerPrefs.GetInt("money");
        int i = shownGloves;
        if (money >= costGloves[i])
        {
            money -= costGloves[i];
            PlayerPrefs.SetInt("money", money);
            PlayerPrefs.SetInt("gloves" + i+SelectedNinja , 1);
			FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player buyed gloves "+i);
            myCustomGloves[i] =1;
            SetNinjaSelectionInterface();
            money_Update();
            ChangeGloves(0);
            animcountcurrent++;
        }
    }
    /// <summary>
    /// Same flow as _TryToBuySkinGloves for the kimono slot.
    /// </summary>
    public void _TryToBuySkinKimono()
    {
		int i = shownKimono;
        var money = PlayerPrefs.GetInt("money");
        if (money >= costKimono[i])
        {
            money -= costKimono[i];
            PlayerPrefs.SetInt("money", money);
            PlayerPrefs.SetInt("kimono" + i + SelectedNinja, 1);
			FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player buyed Kimono "+i);
            myCustomKimono[i] = 1;
            SetNinjaSelectionInterface();
            money_Update();
            ChangeKimono(0);
            animcountcurrent++;
        }
    }
    /// <summary>
    /// Same flow as _TryToBuySkinGloves for the pants slot.
    /// </summary>
    public void _TryToBuySkinPants()
    {
		int i = shownPants;
        var money = PlayerPrefs.GetInt("money");
        if (money >= costPants[i])
        {
            money -= costPants[i];
            PlayerPrefs.SetInt("money", money);
            PlayerPrefs.SetInt("pants" + i + SelectedNinja, 1);
			FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player buyed pants "+i);
            myCustomPants[i] = 1;
            SetNinjaSelectionInterface();
            money_Update();
            ChangePants(0);
            animcountcurrent++;
        }
    }
    /// <summary>
    /// Same flow as _TryToBuySkinGloves for the bondage slot.
    /// </summary>
    public void _TryToBuySkinBondage()
    {
		int i = shownBondage;
        var money = PlayerPrefs.GetInt("money");
        if (money >= costBondage[i])
        {
            money -= costBondage[i];
            PlayerPrefs.SetInt("money", money);
            PlayerPrefs.SetInt("bondage" + i + SelectedNinja, 1);
			FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player buyed bondage "+i);
            myCustomBondage[i] = 1;
            SetNinjaSelectionInterface();
            money_Update();
            ChangeBondage(0);
            animcountcurrent++;
        }
    }
    /// <summary>
    /// HP true upgrades health, false upgrades damage. The price UpgradeCosts[lvl] is checked
    /// first, then the belt cap.
    /// </summary>
    public void _TryToBuyUpgrade(bool HP)
    {
        var money = PlayerPrefs.GetInt("money");
		beltlvl = PlayerPrefs.GetInt("beltlevel" + SelectedNinja);
        int lvl;
        if (HP) {
			lvl = PlayerPrefs.GetInt("stats_ninja_hp_" + SelectedNinja);
		} else {
			lvl = PlayerPrefs.GetInt("stats_ninja_damagemultiplier_"+SelectedNinja);
		}
        // When the balance covers the price but the level is at the belt cap, nothing is charged
        // and the unchanged balance is saved back.
        if (money >= UpgradeCosts[lvl])
        {
            if (HP && lvl < maxstamina[beltlvl])
            {
				money -= UpgradeCosts[lvl];
                PlayerPrefs.SetInt("stats_ninja_hp_"+SelectedNinja,lvl+1);
				FindObjectOfType<LANRIDORFlurry>().pSetEventStr("Player upgraded HP on ninja "+SelectedNinja+" to level "+(lvl+1));
            }
            else
			if (!HP && lvl < maxdamage[beltlvl]) {
				money -= UpgradeCosts [lvl];
				PlayerPrefs.SetInt ("stats_ninja_damagemultiplier_" + SelectedNinja, lvl + 1);
				FindObjectOfType<LANRIDORFlurry> ().pSetEventStr ("Player upgraded Damage on ninja " + SelectedNinja + " to level " + (lvl + 1));
			}
            PlayerPrefs.SetInt("money", money);
        }
        SetNinjaSelectionInterface();
        money_Update();
        animcountcurrent++;
    }

	//Select Location
	public GameObject[] Model_Location;
	public GameObject[] LocationName;
	public GameObject BTN_NextLocation;
	public GameObject BTN_PreviousLocation;
	public GameObject BTN_BuyLocation;
	public GameObject BTN_SelectLocation;
	public Text Text_LocationCost;

	int SelectedLocation;
	/// <summary>
	/// Same layout logic as the ninja screen: Next and Previous hide at the ends, only the selected
	/// location model and name are active, and a locked location shows its price.
	/// </summary>
	private void SetLocationSelectionInterface() {
		if (SelectedLocation >= Model_Location.Length - 1) {
			BTN_NextLocation.SetActive (false);
		} else {
			BTN_NextLocation.SetActive (true);
		}
		
		if (SelectedLocation <= 0) {
			BTN_PreviousLocation.SetActive (false);
		} else {
			BTN_PreviousLocation.SetActive (true);
		}
		for (int i = 0; i < Model_Location.Length; i++) {
			if (i == SelectedLocation) {
				Model_Location [i].SetActive (true);
				LocationName [i].SetActive (true);
			} else {
				Model_Location [i].SetActive (false);
				LocationName [i].SetActive (false);
			}
		}
		if (PlayerPrefs.GetInt ("openlocation" + SelectedLocation) == 0) {
			BTN_BuyLocation.SetActive (true);
			Text_LocationCost.text = LocationCosts [SelectedLocation].ToString ();
			BTN_SelectLocation.SetActive (false);
		} else {
			BTN_BuyLocation.SetActive (false);
			BTN_SelectLocation.SetActive (true);
		}
	}
	/// <summary>
	/// index is a ±1 step; the arrow buttons hidden at the ends keep it in range.
	/// </summary>
	public void _ChangeLocation(int index)
	{
		SelectedLocation += index;
		SetLocationSelectionInterface ();
	}

    public GameObject BTN_StrongerEnemy;
    public GameObject BTN_WeakerEnemy;
    public Text Text_EnemyLevel;

    private int enemyninja_level;
    private int enemyninja_model;

    public GameObject[] FightScreen_MyNinjas;
    public GameObject[] FightScreen_EnemyNinjas;

    public int gameLevelCurrent;
    public int gameLevelMax;

    public Text CharacterName;
    public Text CharacterName1;
    public Text EnemyName;
    public Text EnemyFamily;
   

    /// <summary>
    /// The enemy is one level above the current game level, up to 10: level 4 gives 5, while levels
    /// 10 and higher give the level itself.
    /// </summary>
    public void SetCurrentGetEnded() {
        if (gameLevelCurrent < 10)
            enemyninja_level = gameLevelCurrent + 1;
        else
            enemyninja_level = gameLevelCurrent;
    }

    /// <summary>
    /// Shows the player's name and the number of the next fight (fights + 1). The name is saved
    /// back, so a freshly rolled name stays fixed for this ninja.
    /// </summary>
    public void SetFightScreen() {
        if (!PlayerPrefs.HasKey("CharName" + SelectedNinja))
        {
            CharacterName.text = RandomName(false);
        }
        else
        {
            CharacterName.text = PlayerPrefs.GetString("CharName" + SelectedNinja);
        }

        PlayerPrefs.SetString("CharName" + SelectedNinja, CharacterName.text);

        Text_EnemyLevel.text = "Fight: " + (GlobalStack.fights+1);
    }

    /// <summary>
    /// SetSelected runs first so the player preview wears the chosen outfit, not whatever was last
    /// browsed. Then one random enemy model is shown with one random variant on every part and the
    /// player's belt level.
    /// </summary>
    public void GenerateEnemy() {
        SetSelected();
        for (int i=0; i < FightScreen_EnemyNinjas.Length; i++)
        {
            FightScreen_EnemyNinjas[i].SetActive(false);
        }

        int selenemy = UnityEngine.Random.Range(0, FightScreen_EnemyNinjas.Length);
        GlobalStack.selectenemy = selenemy;
        enemyninja_model = selenemy;
        EnemyName.text = RandomName(true);
        if (genderEnemy[selenemy])
        {
            int custom = UnityEngine.Random.Range(0, materialsM.Length);
            FightScreen_EnemyNinjas[selenemy].SetActive(true);
            Material[] mats = enemyMeshKimono[selenemy].materials;
            // Male enemy slots: 2 body, 3 pants, 0 belt. The belt uses the player's beltlvl, so
            // both fighters wear the same belt colour.
            mats[2] = materialsM[custom];//главная
            mats[3] = materialsM[custom];//штаны
            mats[0] = materialsM[beltlvl];//пояс
            enemyMeshKimono[selenemy].materials = mats;
            enemyMeshBondage[selenemy].material = materialsM[custom];//бондаж
            enemyMeshGloves[selenemy].material = materialsM[custom];//перчатки
            GlobalStack.selectenemycustom = custom;
            PlayerPrefs.SetInt("enemyformMain", custom);
        }
        else
        {
            int custom = UnityEngine.Random.Range(0, materialsW.Length);
            FightScreen_EnemyNinjas[selenemy].SetActive(true);
            Material[] mats = enemyMeshKimono[selenemy].materials;
            // Female enemy slots: 1 body, 3 pants, 2 belt.
            mats[1] = materialsW[custom];//главная
            mats[3] = materialsW[custom];//штаны
            mats[2] = materialsW[beltlvl];//пояс
            enemyMeshKimono[selenemy].materials = mats;
            enemyMeshBondage[selenemy].material = materialsW[custom];//бондаж
            enemyMeshGloves[selenemy].material = materialsW[custom];//перчатки
            GlobalStack.selectenemycustom = custom;
            PlayerPrefs.SetInt("enemyformMain", custom);
        }
        Model_Ninja[SelectedNinja].SetActive(true);
        // The enemy's gender and name are handed over through GlobalStack and PlayerPrefs for the
        // fight scene.
        GlobalStack.enemygender = genderEnemy[selenemy];
        PlayerPrefs.SetString("EnemyName", EnemyName.text);
    }

    /// <summary>
    /// Hides every enemy model and the player model when leaving the fight screen.
    /// </summary>
    public void Back() {
        for (int i = 0; i < FightScreen_EnemyNinjas.Length; i++)
        {
            FightScreen_EnemyNinjas[i].SetActive(false);
        }
        Model_Ninja[SelectedNinja].SetActive(false);
    }

    /// <summary>
    /// Функция для переключения бондажа на текущий
    /// </summary>
    public void SetSelected()
    {
        // Each loop only steps forward and relies on wrap-around, so it ends within one full
        // cycle.
        while (selectBondage != shownBondage)
        {
            // Each step also raises animcountcurrent, so resetting the preview can trigger the
            // idle animation.
            ChangeBondage(1);
        }
        while (selectGloves != shownGloves)
        {
            ChangeGloves(1);
        }
        while (selectKimono != shownKimono)
        {
            ChangeKimono(1);
        }
        while (selectPants != shownPants)
        {
            ChangePants(1);
        }
    }
    
    /// <summary>
    /// amount is added to the enemy level; only the fight-screen text is redrawn.
    /// </summary>
    public void _ChangeEnemyLevel(int amount) {
        enemyninja_level += amount;
        SetFightScreen();
    }

	/// <summary>
	/// Saves the chosen location for the fight scene; it does not check whether the location is
	/// owned.
	/// </summary>
	public void _SelectLocation() {
		PlayerPrefs.SetInt ("location", SelectedLocation);
		GlobalStack.selectedlocal = SelectedLocation;
		SetFightScreen ();
	}

    /// <summary>
    /// The enemy's health and damage level both equal enemyninja_level. Scores and reward are
    /// reset, and the fight count is raised and saved before scene 1 is loaded.
    /// </summary>
    public void _Fight() {
        PlayerPrefs.SetInt("hp_enemy", enemyninja_level);
        PlayerPrefs.SetInt("damagemultiplier_enemy", enemyninja_level);
        PlayerPrefs.SetInt("ninja_enemy", enemyninja_model);
        PlayerPrefs.SetInt("comp_score", 0);
        PlayerPrefs.SetInt("player_score", 0);
        PlayerPrefs.SetInt("reward", 0);
        GlobalStack.fights++;
        PlayerPrefs.SetInt("fightcount", GlobalStack.fights); 
        Application.LoadLevel(1);
    }
	
	/// <summary>
	/// Same flow as _TryToBuyNinja for locations: charge only when affordable, then redraw.
	/// </summary>
	public void _TryToBuyLocation(){
		var money = PlayerPrefs.GetInt("money");
		if (money >= LocationCosts[SelectedLocation])
		{
			money -= LocationCosts[SelectedLocation];
			PlayerPrefs.SetInt("money", money);
			PlayerPrefs.SetInt("openlocation" + SelectedLocation, 1);
		}
		money_Update();
		SetLocationSelectionInterface();
	}
	/// <summary>
	/// The balance always comes from PlayerPrefs, so this must run after any change to "money".
	/// </summary>
	public void money_Update()
	{
		Text_Money.text = PlayerPrefs.GetInt("money").ToString();
	}

	/// <summary>
	/// Adds cash to the saved balance and passes "Reward" to pSetEventStr on
	/// LANRIDORFlurry.Instance before redrawing the balance.
	/// </summary>
	public void GiveHimSomeMoney(int cash) {
		PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt ("money") + cash);
		LANRIDORFlurry.Instance.pSetEventStr ("Reward");
		money_Update ();
	}

}
