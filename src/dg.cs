using UnityEngine;

/// <summary>
/// Empty state machine behaviour, adding no logic to its base class.
/// </summary>
public class dg : StateMachineBehaviour {

}
