/*
 * Offers static hooks for buying a consumable by SKU through UnityIAPManager and for showing
 * purchase messages as two-second notifications.
 */
using UnityEngine;

public class IapManager : MonoBehaviour {

    public static IapManager instace;

    void Awake ()
    {
        instace = this;
    }

    // Update is called once per frame
    void Update () {
	
	}


    public void GetCoinsButtonClicked(string sku)
    {
        CompleteProject.UnityIAPManager.instance.BuyConsumable(sku);
    }

    public void ShowIAPprocessMessage(string msg)
    {
        Notification.instacne.PopNotification(2.0f, msg);
    }


}
