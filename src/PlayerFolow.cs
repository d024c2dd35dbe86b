/*
 * Keeps this object on the floor directly beneath the object named Player1, following its x and z
 * each frame.
 */
using UnityEngine;

public class PlayerFolow : MonoBehaviour {
    private static PlayerFolow _instance;
    public static PlayerFolow Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<PlayerFolow>();
            }
            return _instance;
        }
    }
    public GameObject Player;
    public float floor;
    public MeshRenderer Render;

    void Start () {
        Player = GameObject.Find("Player1");

        
        RaycastHit hit;
        // Floor height is measured once from the start position; if the ray hits nothing, floor
        // keeps its serialized value.
        if (Physics.Raycast(transform.position, Vector3.down, out hit))
        {
            floor = hit.point.y;
        }
        Render = GetComponent<MeshRenderer>();
    }

    void Update () {
       
        transform.position = new Vector3(Player.transform.position.x, floor, Player.transform.position.z);
	}
}
