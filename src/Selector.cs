/*
 * Sets up one fight when the scene loads. In Awake it loads the player's and enemy's names from
 * PlayerPrefs, and sets each hit's damage and both life totals from the GlobalStack levels. It
 * also copies the chosen stage's boundaries into stage 0 and hands both characters to UFE.config.
 * On the first LateUpdate it starts mesh generation for Player2 and then Player1, then removes
 * itself, so that part runs once.
 */
using UnityEngine;

public class Selector : MonoBehaviour {

    [Header("Материалы")]
    public Material[] materialsM;
    public Material[] materialsW;

    [Header("Персонажи")]
    public CharacterInfo[] players;
    public CharacterInfo[] bots;

	void Awake () {

        UFE.config = FindObjectOfType<UFE>().UFE_Config;


        //Генерация игрока

        players[GlobalStack.selectperson].characterName = PlayerPrefs.GetString("CharName" + GlobalStack.selectperson);
        bots[GlobalStack.selectenemy].characterName = PlayerPrefs.GetString("EnemyName");


        // Every hit of an attack takes its base from the first hit's strength. For example, Medium
        // (10) at damage level 3 gives 10 + 10*3/10 = 13.
        for (int i = 0; i < players[GlobalStack.selectperson].moves[0].attackMoves.Length; i++)
        {
            if (players[GlobalStack.selectperson].moves[0].attackMoves[i].hits.Length > 0)
            {
                for (int j = 0; j < players[GlobalStack.selectperson].moves[0].attackMoves[i].hits.Length; j++)
                {
                    players[GlobalStack.selectperson].moves[0].attackMoves[i].hits[j].damageOnHit = BaseDamage(players[GlobalStack.selectperson].moves[0].attackMoves[i].hits[0].hitStrength) + BaseDamage(players[GlobalStack.selectperson].moves[0].attackMoves[i].hits[0].hitStrength) * GlobalStack.currentDamagelvl / 10;
                    players[GlobalStack.selectperson].moves[0].attackMoves[i].hits[j].damageScaling = false;
                }
            }
        }

        // Random.Range(-1, 2) with integers returns -1, 0 or 1, so each enemy level sits within
        // one of the player's level.
        GlobalStack.enemydamage = GlobalStack.currentDamagelvl + UnityEngine.Random.Range(-1, 2);
        GlobalStack.enemyhealth = GlobalStack.currentHPlvl + UnityEngine.Random.Range(-1, 2);

        // The enemy's combined points are split at random between health and damage: with a sum of
        // 8, health is 0 to 7 and damage gets the rest. These locals, not the GlobalStack fields,
        // drive the bot's damage and life below.
        int sum = GlobalStack.enemydamage + GlobalStack.enemyhealth;
        int enemyhealth = UnityEngine.Random.RandomRange(0, sum);
        int enemydamage = sum - enemyhealth;


        for (int i = 0; i < bots[GlobalStack.selectenemy].moves[0].attackMoves.Length; i++)
        {
            if (bots[GlobalStack.selectenemy].moves[0].attackMoves[i].hits.Length > 0)
            {
                for (int j = 0; j < bots[GlobalStack.selectenemy].moves[0].attackMoves[i].hits.Length; j++)
                {
                    bots[GlobalStack.selectenemy].moves[0].attackMoves[i].hits[j].damageOnHit = BaseDamage(bots[GlobalStack.selectenemy].moves[0].attackMoves[i].hits[0].hitStrength) + BaseDamage(bots[GlobalStack.selectenemy].moves[0].attackMoves[i].hits[0].hitStrength) * enemydamage / 10;
                    bots[GlobalStack.selectenemy].moves[0].attackMoves[i].hits[j].damageScaling = false;
                }
            }
        }



        // Life is 100 plus 15 per level, so level 4 gives 160.
        players[GlobalStack.selectperson].lifePoints = 100 + (GlobalStack.currentHPlvl * 15);
        bots[GlobalStack.selectenemy].lifePoints = 100 + (enemyhealth * 15);
        // Stage indices are shifted by one: selection n reads stages[n + 1], and stage 0 takes on
        // that stage's boundaries.
        UFE.config.stages[0].leftBoundary = UFE.config.stages[GlobalStack.selectedlocal + 1].leftBoundary;
        UFE.config.stages[0].rightBoundary = UFE.config.stages[GlobalStack.selectedlocal + 1].rightBoundary;
        UFE.config.selectedStage = UFE.config.stages[GlobalStack.selectedlocal+1];


        UFE.config.p1CharStorage = players[GlobalStack.selectperson];
        UFE.config.p2CharStorage = bots[GlobalStack.selectenemy];

    }


    public void LoadPlayerPrefs()
    {

        

    }

    private int BaseDamage(HitStrengh type)
    {
        // Weak-5
        // Medium-10
        // Heavy-15
        // Fierce-16
        switch(type)
        {
            case HitStrengh.Weak:
            return 5;            
            case HitStrengh.Medium:
            return 10;

            case HitStrengh.Heavy:
            return 15;

            case HitStrengh.Fierce:
            return 16;

            default:
            // Any strength not listed above falls back to the Weak value.
            return 5;

        }
    }

    void Start () {



    }

    void Update()
    {
       
    }

    void LateUpdate()
    {
        // Player2 is passed true and Player1 false. Destroy(this) removes only this component, so
        // the meshes are generated on the first LateUpdate only.
        GameObject.Find("Player2").GetComponentInChildren<PlayerMesh>().StartGenerate(true);
        GameObject.Find("Player1").GetComponentInChildren<PlayerMesh>().StartGenerate(false);

        Destroy(this);

    }
}
