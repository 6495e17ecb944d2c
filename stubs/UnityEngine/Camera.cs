// Stand-in for the Unity engine (UnityEngine): Camera, a perspective camera looking along its transform's +Z over
// the 1280x720 screen. ScreenPointToRay and WorldToScreenPoint are exact inverses; nothing is drawn.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        // Vertical, in degrees.
        float fov = 60f;

        // Half the view's height and width at distance 1.
        Vector2 HalfExtent
        {
            get
            {
                float h = Mathf.Tan(fov * 0.5f * Mathf.Deg2Rad);
                return new Vector2(h * Screen.width / Screen.height, h);
            }
        }

        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector2 e = HalfExtent;
            var local = new Vector3((pos.x / Screen.width * 2f - 1f) * e.x, (pos.y / Screen.height * 2f - 1f) * e.y, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }

        // x, y in pixels; z is the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector2 e = HalfExtent;
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((p.x / (p.z * e.x) + 1f) * 0.5f * Screen.width, (p.y / (p.z * e.y) + 1f) * 0.5f * Screen.height, p.z);
        }
    }
}
