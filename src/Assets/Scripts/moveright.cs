/*
 * An empty MonoBehaviour; wherever it is attached, it does nothing.
 */
using UnityEngine;

public class moveright : MonoBehaviour {
}
