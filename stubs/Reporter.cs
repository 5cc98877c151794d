// Stand-in for Reporter, the on-screen log viewer: there is no screen here, so it draws nothing.
using UnityEngine;

public class Reporter : MonoBehaviour
{
    public void OnGUIDraw() { }
}
