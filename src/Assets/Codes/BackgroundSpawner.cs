/*
 * Extends a background to the right as the player advances. Each frame it measures how far the
 * right edge of the placed tiles lies ahead of the player. When that gap is smaller than
 * MinBackgroundBuffer, it adds one randomly chosen prefab as a child at the next tile slot.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundSpawner : MonoBehaviour{
    
    [SerializeField] private List<GameObject> BackgroundList;
    private int BackgroundCount ;
    [SerializeField] private float BackgroundWidth;
    private float BackgroundRightEdgeXPosition;
    [SerializeField] private float MinBackgroundBuffer;
    GameObject PlayerOne;

    void Start()
    {
        PlayerOne = GameObject.Find("PlayerOne");
    }
    
    void Update()
    {
        CheckBackgroundNeed();
    }

    void CheckBackgroundNeed()
    {
        // The edge is derived from the child count, so tiles must be of equal width and laid from
        // local x 0. For example, 3 children of width 20 put the edge at 60; with the player at x
        // 45 and a buffer of 20, the gap of 15 triggers a spawn.
        BackgroundCount = transform.childCount;
        BackgroundRightEdgeXPosition = BackgroundCount * BackgroundWidth;
        
        Lebug.Log("BackgroundCount", BackgroundCount, "BG");
        Lebug.Log("BackgroundRightEdgeXPosition", BackgroundRightEdgeXPosition , "BG");

        if (BackgroundRightEdgeXPosition - PlayerOne.transform.position.x < MinBackgroundBuffer)
        {
            SpawnBackground();
        }
        
    }

    void SpawnBackground()
    {
        var r = Random.Range(0, BackgroundList.Count);
        var bgPrefab = BackgroundList[r];
        var newBG = Instantiate(bgPrefab, transform);
        // The new tile is placed in the slot just past the existing ones, in local space, because
        // it is parented to this transform.
        newBG.transform.SetPosX(BackgroundCount * BackgroundWidth);

        BackgroundCount++;
    }
}
