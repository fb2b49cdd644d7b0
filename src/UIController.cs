/*
 * Copies the static counters on Player into the UI texts every frame. The banana and rock texts
 * may be left unassigned, but the shield, mushroom and coin texts must be set.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIController : MonoBehaviour
{
	[SerializeField] private Text Shield;
	[SerializeField] private Text Mushroom;
	[SerializeField] private Text Banana;
	[SerializeField] private Text Rock;
	[SerializeField] private Text Coin;
	[SerializeField] private Player player;


    // Update is called once per frame
    void Update()
    {
        Shield.text = Player.shield.ToString();
        Mushroom.text = Player.mushroom.ToString();
        Coin.text = Player.poin.ToString();

        if(Banana != null) {
        	Banana.text = Player.banana.ToString();
        }
        if(Rock != null) {
        	Rock.text = Player.rock.ToString();
        }
    }
}
