/*
 * Passes each OnGUI call to the Reporter component on the same object, which does the drawing.
 */
using UnityEngine;

public class ReporterGUI : MonoBehaviour {
    Reporter reporter;

	// Use this for initialization
	void Awake () {
        reporter = gameObject.GetComponent<Reporter>();
	}

    void OnGUI() {
        reporter.OnGUIDraw();

    }
}
