using UnityEngine;

/// <summary>
/// Name : SmoothFollowCamera2D
/// Desc : the camera follows the target on x and y, easing toward it over about smoothTime
///        seconds; z stays where it is. With no target the camera stays still.
/// </summary>
public class SmoothFollowCamera2D : MonoBehaviour
{
    /// <summary>
    /// the transform that the camera follows, null stops following.
    /// </summary>
    public Transform target;

    /// <summary>
    /// about how long in seconds the camera takes to reach the target.
    /// </summary>
    public float smoothTime = 0.3f;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }

        // The share of the gap closed this frame; at least the whole gap once deltaTime reaches
        // smoothTime.
        float step = smoothTime > Time.deltaTime ? Time.deltaTime / smoothTime : 1f;
        Vector3 pos = transform.position;
        transform.position = new Vector3(pos.x + (target.position.x - pos.x) * step, pos.y + (target.position.y - pos.y) * step, pos.z);
    }
}
