// Stand-in for UnityEngine.Camera (plain, perspective): Camera.main, field of view, background, and rays through a fixed 1920x1080 screen.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal const float ScreenWidth = 1920f, ScreenHeight = 1080f;

        public float fieldOfView = 60f;
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);

        // The first enabled camera tagged "MainCamera" on an active object, else null.
        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        // A ray from the camera's position through the screen point (pixels, 0,0 at bottom left).
        public Ray ScreenPointToRay(Vector3 pos)
        {
            return new Ray(transform.position, transform.rotation * ViewDirection(pos));
        }

        // x, y in pixels; z the distance in front of the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = TanHalf(), aspect = ScreenWidth / ScreenHeight;
            if (local.z == 0f) return new Vector3(ScreenWidth / 2f, ScreenHeight / 2f, 0f);
            float nx = local.x / (local.z * tan * aspect), ny = local.y / (local.z * tan);
            return new Vector3((nx + 1f) / 2f * ScreenWidth, (ny + 1f) / 2f * ScreenHeight, local.z);
        }

        // The inverse of WorldToScreenPoint: the point z in front of the camera under the pixel.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector3 d = ViewDirection(position);
            return transform.position + transform.rotation * (d * position.z);
        }

        // Camera-space direction through the pixel, with z = 1.
        Vector3 ViewDirection(Vector3 pos)
        {
            float tan = TanHalf(), aspect = ScreenWidth / ScreenHeight;
            float nx = pos.x / ScreenWidth * 2f - 1f, ny = pos.y / ScreenHeight * 2f - 1f;
            return new Vector3(nx * tan * aspect, ny * tan, 1f);
        }

        float TanHalf() { return System.MathF.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
    }
}
