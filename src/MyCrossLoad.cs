using UnityEngine;

public class MyCrossLoad : MonoBehaviour
{
    public GameObject promo;

    #region instance
    public static MyCrossLoad instance;
    
    /// <summary>
    /// Awake this instance.
    /// Ensure only one instance
    /// and also keep it even after loading next scene.
    /// </summary>
    public void Awake()
    {
        // A second copy, such as one from a reloaded scene, is destroyed at once and the first is
        // kept.
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }
    #endregion

    // Use this for initialization
    void Start()
    {
        // Spawns Promo from Resources only when no MyCrossPromo exists.
        if (FindObjectOfType<MyCrossPromo>() == null)
        {
           promo = Instantiate(Resources.Load("Promo")) as GameObject;
        }

    }
    void OnLevelWasLoaded(int level)
    {
        // Promo is shown and sent promo only in scene 0; in every other scene it is hidden.
        if (level == 0)
        {
            if(promo!=null)
            {

            promo.SetActive(true);
            promo.BroadcastMessage("promo", SendMessageOptions.DontRequireReceiver);
            }
        }
        else if (promo != null)
        {
            promo.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
