/*
 * An AI input controller that produces random inputs at intervals. DoUpdate fills
 * currentFrameInputs for each input reference. It calls ReadInput for a random value only after
 * aiOptions.inputFrequency seconds of real time have passed since the last decision; on other
 * frames it writes InputEvents.Default. ReadInput chooses a distance behaviour from the normalized
 * distance to the opponent, then turns that behaviour's probabilities into axis or button values.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomAI : AbstractInputController
{
	/// <summary>
	/// Negative infinity means no decision has been made yet; the first DoUpdate replaces it with
	/// the current time.
	/// </summary>
	protected float timeLastDecision		= Mathf.NegativeInfinity;
	
	public override void Initialize(IEnumerable<InputReferences> inputs, int bufferSize)
	{
		timeLastDecision = Mathf.NegativeInfinity;
		base.Initialize(inputs, bufferSize);
	}

	public override void DoUpdate()
	{
		if(inputReferences != null){
			float timeNow = Time.realtimeSinceStartup;
			// The first update seeds the clock with the current time, so the first random read
			// waits a full inputFrequency interval unless that setting is zero or less.
			if(timeLastDecision < 0){
				timeLastDecision = timeNow;
			}
			// Clearing first ensures the dictionary holds entries only for the references filled
			// in this frame.
			currentFrameInputs.Clear();
			if((timeNow - timeLastDecision) >= UFE.config.aiOptions.inputFrequency){
				timeLastDecision = timeNow;
				foreach(InputReferences input in inputReferences){
					currentFrameInputs[input] = ReadInput(input);
				}
			}else{
				foreach(InputReferences input in inputReferences){
					currentFrameInputs[input] = InputEvents.Default;
				}
			}
		}
	}
	
	public override InputEvents ReadInput(InputReferences inputReference)
	{	
		ControlsScript controlsScript = UFE.GetControlsScript(player);

		if(controlsScript != null){
			ControlsScript op = controlsScript.opControlsScript;
			if(op != null){
				bool enemyDown				= (op.currentState == PossibleStates.Down);
				float horizontalDifference 	= op.transform.position.x - controlsScript.transform.position.x;
				// Distance is clamped to 0..1 and rounded to a whole percentage before comparing
				// it with the behaviour ranges; for example, 0.437 becomes 44.
				int normalizedDistance 		= Mathf.RoundToInt(100 * Mathf.Clamp01(controlsScript.normalizedDistance));
				float furthestBehaviourEnd	= Mathf.NegativeInfinity;
				
				AIDistanceBehaviour behaviour = null;
				// Takes the first behaviour whose inclusive range contains the distance. While
				// scanning, it records the largest range end among the behaviours it passes over.
				foreach(AIDistanceBehaviour distance in UFE.config.aiOptions.distanceBehaviour){
					if(distance != null){
						if(normalizedDistance >= distance.proximityRangeBegins
						&& normalizedDistance <= distance.proximityRangeEnds){
							behaviour = distance;
							break;
						}else{
							if(distance.proximityRangeEnds > furthestBehaviourEnd){
								furthestBehaviourEnd = distance.proximityRangeEnds;
							}
						}
					}
				}
				
				// When no range matches, it falls back to the behaviour with the largest recorded
				// end. If several share that end, the last one in the list wins.
				if(behaviour == null){
					foreach(AIDistanceBehaviour distance in UFE.config.aiOptions.distanceBehaviour){
						if(distance != null && distance.proximityRangeEnds == furthestBehaviourEnd){
							behaviour = distance;
						}
					}
				}
				
				// This happens only when the list contains no non-null behaviour.
				if(behaviour == null){
					return InputEvents.Default;
				}
				
				if(inputReference.inputType == InputType.HorizontalAxis){
					float finalInput		= 0;
					if(UFE.config.aiOptions.moveWhenEnemyIsDown || !enemyDown){
						// Forward and back are rolled independently, giving 1, 0 or -1 before the
						// sign, and both hits cancel to 0. The sign of horizontalDifference points
						// movement toward the opponent; Mathf.Sign(0) is 1.
						finalInput			= Mathf.Sign(horizontalDifference) * 
							((Random.Range(0f,1f) < behaviour.movingForwardProbability ? 1f : 0f) 
							- (Random.Range(0f,1f) < behaviour.movingBackProbability	? 1f : 0f));
					}
					
					return new InputEvents(finalInput);
				}else if(inputReference.inputType == InputType.VerticalAxis){
					float finalInput		= 0;
					if(UFE.config.aiOptions.moveWhenEnemyIsDown || !enemyDown){
						// Up uses jumpingProbability and down reuses movingBackProbability. As in
						// the horizontal case, the two rolls can cancel.
						finalInput = (Random.Range(0f,1f) < behaviour.jumpingProbability ? 1f : 0f)
							- (Random.Range(0f,1f) < behaviour.movingBackProbability ? 1f : 0f);
					}
					
					return new InputEvents(finalInput);
				}else if(UFE.config.aiOptions.attackWhenEnemyIsDown || !enemyDown){
					if(inputReference.engineRelatedButton == ButtonPress.Button1){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button2){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button3){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button4){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button5){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button6){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button7){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button8){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button9){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button10){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button11){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}else if(inputReference.engineRelatedButton == ButtonPress.Button12){
						return new InputEvents((Random.Range(0f,1f) < behaviour.attackProbability));
					}
				}
			}
		}
		
		return InputEvents.Default;
	}
}
