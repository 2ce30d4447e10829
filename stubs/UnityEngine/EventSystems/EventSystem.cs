// Stand-in for UnityEngine.EventSystems.EventSystem (plain): the current one in the scene; the pointer is never over UI unless the host says so.
namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        static EventSystem s_Current;

        // Host's part: what IsPointerOverGameObject answers (false by default).
        public bool pointerOverGameObject;

        // The one set last, else the first active one in the scene, else null (as in Unity).
        public static EventSystem current
        {
            get
            {
                if (s_Current == null) s_Current = FindObjectOfType<EventSystem>();
                return s_Current;
            }
            set { s_Current = value; }
        }

        public bool IsPointerOverGameObject() { return pointerOverGameObject; }
    }
}
