using UnityEngine;

public class MenuMaster : MonoBehaviour
{
    [SerializeField]
    private GameObject[] Menu;

    // Start is called before the first frame update
    void Start()
    {
        // Menu needs two entries: 0 is shown for Indonesian, 1 otherwise.
        if (LanguageManager.isIndonesia)
        {
            Menu[0].SetActive(true);
        }
        else
        {
            Menu[1].SetActive(true);
        }
        
    }
}
