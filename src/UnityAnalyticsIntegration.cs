using UnityEngine;

/// <summary>
/// Empty behaviour; attaching it has no effect at runtime.
/// </summary>
public class UnityAnalyticsIntegration: MonoBehaviour {
    // Use this for initialization
    void Start () {
    }
}
