using UnityEngine;

/// <summary>
/// The reward button. A click shows loading and starts one GBNHZshowReward, which calls
/// EndLoading back when it is done.
/// </summary>
public class GBNHZbtnReward : MonoBehaviour {

	public int rewardType;
	public GameObject loading;

	public void StartLoading () {
		loading.SetActive (true);
		GBNHZshowReward reward = new GameObject ("GBNHZshowReward").AddComponent<GBNHZshowReward> ();
		reward.btn = gameObject;
		reward.rewardType = rewardType;
	}

	public void EndLoading () {
		loading.SetActive (false);
	}
}
