/*
 * Swaps the active weapon model while this object is inside a trigger named gun, sniper or
 * shotgun, and switches back to slot 3 on leaving it. weaponsType needs at least four entries.
 */
using UnityEngine;

public class WeaponsManager : MonoBehaviour
{

    [SerializeField] GameObject[] weaponsType;

    [SerializeField] int neededWeaponIndex;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


	private void OnTriggerEnter(Collider other)
	{
		// Matching is by exact GameObject name; triggers with any other name change nothing.
		if(other.name=="gun")
        {
            weaponsType[0].SetActive(true);
            weaponsType[1].SetActive(false);

            weaponsType[2].SetActive(false);

            weaponsType[3].SetActive(false);

            print("gun");

    
		}

		if (other.name == "sniper")
		{
			weaponsType[0].SetActive(false);
			weaponsType[1].SetActive(true);

			weaponsType[2].SetActive(false);

            weaponsType[3].SetActive(false);

            print("sniper");

		}

		if (other.name == "shotgun")
		{
			weaponsType[0].SetActive(false);
			weaponsType[1].SetActive(false);

			weaponsType[2].SetActive(true);
            weaponsType[3].SetActive(false);
            print("shotgun");


		}
	}

	private void OnTriggerExit(Collider other)
	{
		// Leaving any of the three named triggers turns on slot 3 and turns off the other three.
		if (other.name == "gun" || other.name == "sniper" || other.name == "shotgun")
		{
			weaponsType[0].SetActive(false);
			weaponsType[1].SetActive(false);

			weaponsType[2].SetActive(false);

			weaponsType[3].SetActive(true);


		}
	}

}
