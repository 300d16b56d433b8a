using System.Collections;
using UnityEngine;

/// <summary>
/// The player's gun, on the Player object under the camera: bullets, the zoomed sight, the shared
/// kill count and the end of the round.
/// </summary>
public class gun12 : MonoBehaviour
{
    public static int kill;
    /// <summary>
    /// True while the sight is zoomed. HelpUI reads it for its hints.
    /// </summary>
    public static bool crossed;
    public bool PlayerDie;
    public int bullets;

    public void addbullets(int count)
    {
        bullets += count;
    }

    // The zoom button: on, or off when it is on.
    public void ZoomIn()
    {
        crossed = !crossed;
    }

    public IEnumerator waituntilend()
    {
        yield return new WaitForSeconds(2);
        // Back to the menu.
        Application.LoadLevel(0);
    }
}
