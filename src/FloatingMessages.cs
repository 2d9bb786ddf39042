/*
 * Shows a text message that rises from the centre of its parent and fades, then destroys itself
 * after lifeTime seconds; Start caches the components and runs that timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FloatingMessages : MonoBehaviour {

	public float speed = 100f;
	public float lifeTime = 2f;
	
	RectTransform myRectTransform;
	Text myText;
	
	float alpha = 1f;

	// Use this for initialization
	IEnumerator Start () {
		myRectTransform = GetComponent<RectTransform>();
		myText = GetComponent<Text>();

		myRectTransform.localPosition = Vector3.zero;

		yield return new WaitForSeconds(lifeTime);
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		myRectTransform.localPosition = new Vector3(myRectTransform.localPosition.x, myRectTransform.localPosition.y + Time.deltaTime * speed, myRectTransform.localPosition.z);
		// Alpha falls by one per second, so the text is fully transparent after one second even
		// when lifeTime is longer.
		alpha -= Time.deltaTime;
		myText.color = new Color(1f, 1f, 1f, alpha);
	}
}
