/*
 * Swaps the main menu for the shop and back. Both methods call HideAllMenus first, so only the
 * groups activated afterwards stay visible.
 */
using UnityEngine;

public class MainMenuShopManager : MonoBehaviour {

	[SerializeField]
	private GameObject shopGrp ;

	[SerializeField]
	private GameObject MenuGrp ; 
	
	[SerializeField]
	private GameObject MenuScreen ;

	public void ShowShopMenu () {
		MenuCollection.instance.HideAllMenus();
		MenuGrp.SetActive(false);
		shopGrp.SetActive(true) ;
	}
	public void HideShopMenu () {
		MenuCollection.instance.HideAllMenus();
		MenuGrp.SetActive(true);
		MenuScreen.SetActive(true) ;
		shopGrp.SetActive(false);		
	}
}
