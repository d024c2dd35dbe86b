// Stand-in for the Universal Fighting Engine (UFE): the types the fight scripts use, and a
// match that takes Player1 and Player2, gives them their life, links them as opponents and
// drives their input controllers. There is no fight simulation.
using System.Collections.Generic;
using UnityEngine;

public class UFE : MonoBehaviour
{
	public static UFE_Config config;
	public UFE_Config UFE_Config;
	static ControlsScript player1, player2;

	void Start()
	{
		player1 = GameObject.Find("Player1").GetComponent<ControlsScript>();
		player2 = GameObject.Find("Player2").GetComponent<ControlsScript>();
		player1.currentLifePoints = config.p1CharStorage.lifePoints;
		player2.currentLifePoints = config.p2CharStorage.lifePoints;
		player1.opControlsScript = player2;
		player2.opControlsScript = player1;
		player1.GetComponent<AbstractInputController>().player = 1;
		player2.GetComponent<AbstractInputController>().player = 2;
		foreach (ControlsScript fighter in new[] { player1, player2 })
			fighter.GetComponent<AbstractInputController>().Initialize(config.inputReferences, 1);
	}

	void Update()
	{
		if (Time.timeScale == 0f)
			return;
		foreach (ControlsScript fighter in new[] { player1, player2 })
		{
			AbstractInputController controller = fighter.GetComponent<AbstractInputController>();
			controller.DoUpdate();
			foreach (KeyValuePair<InputReferences, InputEvents> input in controller.currentFrameInputs)
				if (input.Value.button || input.Value.axisRaw != 0f)
					Debug.Log("Player" + controller.player + " presses " + input.Key.inputButtonName + (input.Value.button ? "" : " " + input.Value.axisRaw));
		}
	}

	public static void PauseGame(bool pause) => Time.timeScale = pause ? 0f : 1f;
	public static void EndGame() => PauseGame(false);
	public static ControlsScript GetPlayer1() => player1;
	public static ControlsScript GetPlayer2() => player2;
	public static ControlsScript GetControlsScript(int player) => player == 1 ? player1 : player2;
}

public class UFE_Config
{
	public AIOptions aiOptions;
	public StageOptions[] stages;
	public StageOptions selectedStage;
	public CharacterInfo p1CharStorage;
	public CharacterInfo p2CharStorage;
	public InputReferences[] inputReferences;
}

public class StageOptions
{
	public float leftBoundary;
	public float rightBoundary;
}

public class CharacterInfo
{
	public string characterName;
	public float lifePoints;
	public MoveSetData[] moves;
}

public class MoveSetData
{
	public MoveInfo[] attackMoves;
}

public class MoveInfo
{
	public Hit[] hits;
}

public class Hit
{
	public HitStrengh hitStrength;
	public float damageOnHit;
	public bool damageScaling = true;
}

public enum HitStrengh { Weak, Medium, Heavy, Fierce }

public class AIOptions
{
	public float inputFrequency;
	public bool moveWhenEnemyIsDown;
	public bool attackWhenEnemyIsDown;
	public AIDistanceBehaviour[] distanceBehaviour;
}

public class AIDistanceBehaviour
{
	public int proximityRangeBegins;
	public int proximityRangeEnds;
	public float movingForwardProbability;
	public float movingBackProbability;
	public float jumpingProbability;
	public float attackProbability;
}

public enum PossibleStates { Stand, Down }

public class ControlsScript : MonoBehaviour
{
	public ControlsScript opControlsScript;
	public PossibleStates currentState;
	public float normalizedDistance;
	public float currentLifePoints;
}

public enum InputType { HorizontalAxis, VerticalAxis, Button }

public enum ButtonPress { Button1, Button2, Button3, Button4, Button5, Button6, Button7, Button8, Button9, Button10, Button11, Button12 }

public class InputReferences
{
	public string inputButtonName;
	public InputType inputType;
	public ButtonPress engineRelatedButton;
}

public class InputEvents
{
	public static readonly InputEvents Default = new InputEvents(0f);
	public readonly float axisRaw;
	public readonly bool button;

	public InputEvents(float axisRaw)
	{
		this.axisRaw = axisRaw;
	}

	public InputEvents(bool button)
	{
		this.button = button;
	}
}

public abstract class AbstractInputController : MonoBehaviour
{
	public int player;
	public IEnumerable<InputReferences> inputReferences;
	public readonly Dictionary<InputReferences, InputEvents> currentFrameInputs = new Dictionary<InputReferences, InputEvents>();

	public virtual void Initialize(IEnumerable<InputReferences> inputs, int bufferSize)
	{
		inputReferences = inputs;
	}

	public abstract void DoUpdate();
	public abstract InputEvents ReadInput(InputReferences inputReference);
}

/// <summary>
/// A human player's controller with no device behind it: nothing is pressed on its own, and each
/// input it is asked to read, by an on-screen button, is printed and pressed.
/// </summary>
public class HumanInputController : AbstractInputController
{
	public override void DoUpdate() => currentFrameInputs.Clear();

	public override InputEvents ReadInput(InputReferences inputReference)
	{
		Debug.Log("Player" + player + " reads " + inputReference.inputButtonName);
		return new InputEvents(true);
	}
}
