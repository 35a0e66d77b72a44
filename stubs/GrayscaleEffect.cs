// Stand-in for the engine's standard grayscale image effect on the camera. Nothing is drawn
// here, so only its enabled flag is used.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
}
