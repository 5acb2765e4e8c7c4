/*
 * Holds the respawn point list that RespawnObject adds to; Start resets it to empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class RespawnPoints : MonoBehaviour 
{
    public List<GameObject> Points;

    void Start() 
    {
        Points = new List<GameObject>();
    }

    void Update() 
    {

    }

    public List<GameObject> GetPoints() 
    {
        return Points;
    }
}
