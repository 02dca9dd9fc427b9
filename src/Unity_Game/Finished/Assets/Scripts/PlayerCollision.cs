/*
 * Keeps the object on the active terrain's surface every frame and enables a switch button when it
 * enters a trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCollision : MonoBehaviour {
    public Button btn_switch_player;
 
	
	// Update is called once per frame
	void Update () {
        Vector3 pos = transform.position;
        // SampleHeight returns height relative to the terrain, so the terrain's own y offset is
        // added to get a world height.
        pos.y = Terrain.activeTerrain.SampleHeight(transform.position) + Terrain.activeTerrain.transform.position.y;
        transform.position = pos;
	}

    void OnTriggerEnter(Collider collisionInfo)
    {
        btn_switch_player.enabled = true;
        
    }
    void OnTriggerExit(Collider collisionInfo)
    {
    }
}
