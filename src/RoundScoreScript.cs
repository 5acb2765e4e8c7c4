/*
 * Declares RoundScoreScript as a MonoBehaviour component with no members.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RoundScoreScript : MonoBehaviour {
}
