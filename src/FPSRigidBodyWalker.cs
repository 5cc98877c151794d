/*
 * An empty script that gives its object no behaviour.
 */
using UnityEngine;

public class FPSRigidBodyWalker : MonoBehaviour {
}
