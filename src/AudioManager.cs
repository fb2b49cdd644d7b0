using UnityEngine;

/// <summary>
/// Plays the game's sounds by name and keeps the "Level" background playing; the one instance
/// survives scene loads.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    /// <summary>
    /// Set by game over and mission complete so the background stays stopped until a button clears
    /// it.
    /// </summary>
    public static bool isBreakBackground = false;

    [SerializeField]
    private Sound[] sounds;

    private void Awake()
    {
        // A second AudioManager, e.g. from reloading the first scene, removes itself.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);

        for (int i = 0; i < sounds.Length; i++)
        {
            sounds[i].SetSource(gameObject.AddComponent<AudioSource>());
        }
    }

    void Update()
    {
        // Starts the background again whenever it has ended.
        if (!isBreakBackground)
        {
            Sound level = findSound("Level");
            if (level != null && !level.isPlay())
            {
                level.Play();
            }
        }
    }

    public void PlaySound(string _name)
    {
        Sound sound = findSound(_name);
        if (sound != null)
        {
            sound.Play();
        }
    }

    public void StopSound(string _name)
    {
        Sound sound = findSound(_name);
        if (sound != null)
        {
            sound.Stop();
        }
    }

    private Sound findSound(string _name)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            if (sounds[i].name == _name)
            {
                return sounds[i];
            }
        }
        Debug.Log("Location (AudioManager.cs) : Sound " + _name + " not found");
        return null;
    }
}
