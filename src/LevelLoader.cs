/*
 * Holds inspector settings for loading a level; its Start does nothing.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

    public bool readLevelFromPrefs;
	public string levelName;
    public float waitDelayForAds = 5f;

    // Use this for initialization
	void Start () {
    }
}
