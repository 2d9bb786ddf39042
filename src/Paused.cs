using UnityEngine;

// marks the "Paused" object that the pause buttons look for
public class Paused : MonoBehaviour {
}
