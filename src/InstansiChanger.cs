using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Fade callbacks drive a sprite slideshow: each completed fade-in advances queue, shows the next
/// sprite and fires the fade again, and once every sprite has been shown nameToScene is loaded.
/// </summary>
public class InstansiChanger : MonoBehaviour
{

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private List<Sprite> sprite;

    [SerializeField]
    private UnityEngine.UI.Image image;

    [SerializeField]
    private string nameToScene;

    int queue = 0;

    private void Awake()
    {
       image.sprite = sprite[queue];
    }

    private void onFadeOutInComplete()
    {
        animator.SetTrigger("FadeTrigger");
    }

    private void onFadeInInstansiComplete()
    {
        queue++;
        // Example with 3 sprites: queue 1 and 2 show sprites, queue 3 loads the scene, and later
        // calls with queue 4 or more do nothing.
        if(sprite.Count + 1 > queue)
        {
            if(sprite.Count > queue)
            {
                image.sprite = sprite[queue];
                animator.SetTrigger("FadeTrigger");
                
            }
            else
            {
                SceneManager.LoadScene(nameToScene);
            }
        }
    }

    
}
