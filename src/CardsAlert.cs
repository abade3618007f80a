/*
 * Shows a combo-card alert. On start it shrinks the card to 0.22 scale, sets the shared
 * ShowComboCard flag, and loads a card sprite from Resources by number. The OK button clears that
 * flag and removes the whole alert.
 */
using UnityEngine;

public class CardsAlert : MonoBehaviour
{

    public GameObject Card;
    public int Value ;
    // Start is called before the first frame update
    void Start()
    {

        Card.transform.localScale = Vector3.one*0.22f;
        GameConstants.ShowComboCard = true;
        // One more than unlockCombo, e.g. unlockCombo 3 loads the sprite "Cards/4".
        Value = (GameConstants.unlockCombo) + 1;
        Card.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cards/" + Value);

        // On levels 9, 12, 15, 18 and 21 the sprite just loaded is replaced by a fixed card, 6
        // through 10. Every other level keeps the unlockCombo-based card.
        if (BridgeMapListener.currentLevelNumber == 9){
            Card.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cards/" + 6);
        }
        else if (BridgeMapListener.currentLevelNumber == 12){
            
            Card.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cards/" + 7);
        }
        else if (BridgeMapListener.currentLevelNumber == 15){
            
            Card.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cards/" + 8);
        }
        else if (BridgeMapListener.currentLevelNumber == 18){
            
            Card.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cards/" + 9);
        }
        else if (BridgeMapListener.currentLevelNumber == 21){
            
            Card.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Cards/" + 10);
        }
        

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void okButtonClicked(){
        Debug.Log("ok button taped on CardAlertbox");
        // The flag is cleared before the alert object is destroyed.
        GameConstants.ShowComboCard = false;
        // Destroys the top of this object's hierarchy, not just this object, so the whole alert
        // goes away.
        Destroy(transform.root.gameObject);
    }
}
