using UnityEngine;

public class GoldVersionManager : MonoBehaviour
{
    public static GoldVersionManager instance;

    // True once the gold version is bought: revives and ad rewards come without ads.
    public bool isGold;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }

        if (instance != this)
        {
            Destroy(gameObject);
        }
    }
}
