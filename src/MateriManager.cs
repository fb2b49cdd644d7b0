using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pages through study images from the Indonesian or English sprite list, chosen each frame from
/// LanguageManager.isIndonesia. Kanan and Kiri move index forward and back with wrap-around, and
/// Update applies it by setting the image and a page label of the form index/last.
/// </summary>
public class MateriManager : MonoBehaviour
{
    [SerializeField]
    private UnityEngine.UI.Image MateriImage;
    
    [SerializeField]
    private List<Sprite> SpriteIdn;

    [SerializeField]
    private List<Sprite> SpriteEng;

    [SerializeField]
    private GameObject NaCl;

    [SerializeField]
    private GameObject AL2O3;

    [SerializeField]
    private GameObject COCl2;

    [SerializeField]
    private GameObject HCl;

    [SerializeField]
    private GameObject MgBr;

    [SerializeField]
    private GameObject N2;

    [SerializeField]
    private GameObject O2;

    [SerializeField]
    private GameObject SF2;

    [SerializeField]
    private GameObject SO3;

    [SerializeField]
    private GameObject SOF2;

    [SerializeField]
    private UnityEngine.UI.Text pages;

    private int index;

    void Start()
    {
        index = 0;
    }

    // Update is called once per frame
    void Update()
    {
        if (LanguageManager.isIndonesia)
        {
            MateriImage.sprite = SpriteIdn[index];
            pages.text = index + "/" + (SpriteIdn.Count - 1);
        }
        else
        {
            pages.text = index + "/" + (SpriteEng.Count - 1);
            MateriImage.sprite = SpriteEng[index];    
        }
    }

    /// <summary>
    /// Awake runs before Start, so index is still its default 0 here and the first page shows at
    /// once.
    /// </summary>
    private void Awake()
    {
        
        if (LanguageManager.isIndonesia)
        {
            MateriImage.sprite = SpriteIdn[index];
        }
        else
        {
            MateriImage.sprite = SpriteEng[index];
        }
    }

    public void Kanan()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        // Bounds come from SpriteIdn in both languages, so SpriteEng needs at least as many
        // sprites for Update to index it.
        if(index < SpriteIdn.Count -1)
        {
            index++;
        }
        else
        {
            index = 0;
        }
    }

    public void Kiri()
    {
        AudioManager.instance.PlaySound("ButtonCartoon");
        if (index > 0)
        {
            index--;
        }
        else
        {
            // Example with 5 sprites: Kiri on page 0 wraps to 4, Kanan on 4 wraps to 0, and the
            // label runs from 0/4 to 4/4.
            index = SpriteIdn.Count - 1;
        }
    }
}
