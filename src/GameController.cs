/*
 * Runs the end-of-fight screen: enabling it hides the touch input rig and computes the reward
 * score, and its buttons resume, replay or return to the menu. Replay and GotoMenu add the score
 * to the saved money and persist selections through GlobalStack before leaving the match.
 * GlobalStack holds the player's and opponent's choices as static state shared across scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {
    public Text scoretext;
    private GameObject canvasInput;
    /// <summary>
    /// Stays 0 unless scoreadd saw a knockout, so leaving earlier adds no money.
    /// </summary>
    private float scorevalue;
    private int lvlenemy;
    public void Start()
    {
    }

    public void ResumeGame()
    {
        canvasInput.SetActive(true);
        UFE.PauseGame(false);
        canvasInput.GetComponentInChildren<Canvas>().enabled= true;
        LANRIDORFlurry.Instance.pSetEventStr("Resume game");
    }
    public void Replay()
    {
        GlobalStack.Saver();
		PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt("money") + (int)(scorevalue));
        // The fight count is stored under its own key because Saver does not write it.
        GlobalStack.fights += 1;
        PlayerPrefs.SetInt("fightcount", GlobalStack.fights);
        UFE.EndGame();
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    } 
        public void scoreadd()
    {
       if (UFE.GetPlayer1().currentLifePoints <= 0 || UFE.GetPlayer2().currentLifePoints <= 0)
       {
            GBNHZshow.Instance.ShowNow();
            lvlenemy = GlobalStack.enemydamage + GlobalStack.enemyhealth;
            // Player 1 having less life counts as a loss and earns a quarter; equal life takes the
            // win branch. Example: enemydamage 2 and enemyhealth 3 give 150; a loss gives 37.5,
            // cut to 30 by removing the remainder of 10, while a win keeps 150.
            if (UFE.GetPlayer1().currentLifePoints < UFE.GetPlayer2().currentLifePoints)
            {
            scorevalue = 100 + 10 * lvlenemy;
            scorevalue = scorevalue * 0.25f;
            scorevalue = scorevalue - scorevalue % 10;
            }
            else
            {
            scorevalue = 100 + 10 * lvlenemy;
            scorevalue = scorevalue - scorevalue % 10;
            }
            
            scoretext.text = ((int)scorevalue).ToString();
       }
    }
	
	public void GotoMenu()
	{
        GlobalStack.Saver();
		UFE.EndGame ();
		PlayerPrefs.SetInt ("money", PlayerPrefs.GetInt("money") + (int)(scorevalue));
		PlayerPrefs.SetInt ("NotFirstRun", 1);
		Application.LoadLevel (0);
	}
    void OnApplicationQuit()
    {
        GlobalStack.Saver();
    }
    /// <summary>
    /// The input rig is looked up here, so ResumeGame relies on OnEnable having run first.
    /// </summary>
    public void OnEnable()
    {
        canvasInput = FindObjectOfType<ControlFreak2.InputRig>().gameObject;
        canvasInput.GetComponentInChildren<Canvas>().enabled = false;
        canvasInput.SetActive(false);
        scoreadd();
    }
}
public static class GlobalStack
{
	public static int selectgloves;
    public static int selectbondage;
	public static int selectkimono;
	public static int selectpants;
	public static int selectperson;
	public static int selectenemy;
    public static int selectenemycustom;
    public static int beltlevel;
    public static int currentHPlvl;
    public static int currentDamagelvl;
    public static bool persongender;
    public static bool enemygender;
    public static int enemydamage;
    public static int enemyhealth;
    public static int selectedlocal;
    public static int fights;

    /// <summary>
    /// Writes only the five cosmetic selections; the other fields are not persisted here.
    /// </summary>
    public static void Saver()
    {
		PlayerPrefs.SetInt ("selectgloves", selectgloves);
        PlayerPrefs.SetInt("selectbondage", selectbondage);
		PlayerPrefs.SetInt ("selectkimono", selectkimono);
		PlayerPrefs.SetInt ("selectpants", selectpants);
		PlayerPrefs.SetInt ("selectperson", selectperson);
	}
    public static void Loader()
    {
		selectgloves = PlayerPrefs.GetInt ("selectgloves");
        selectbondage = PlayerPrefs.GetInt ("selectbondage");
        selectkimono = PlayerPrefs.GetInt ("selectkimono");
		selectpants = PlayerPrefs.GetInt ("selectpants");
		selectperson = PlayerPrefs.GetInt ("selectperson");

	}
}
