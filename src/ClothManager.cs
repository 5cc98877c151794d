using UnityEngine;

public class ClothManager : MonoBehaviour {

    public Material clothMat;

    public Texture[] flags;

    public static ClothManager instance;
	// Use this for initialization
	void Start () {
        instance = this;
        SetMeAsADefult();
	}

	// Update is called once per frame
	void Update () {
	}

    public void UpdateClothTexture()
    {
        // Gen.Country indexes flags directly, so it must be within 0..flags.Length-1.
        clothMat.mainTexture = flags[Gen.Country];
    }

    public void SetMeAsADefult()
    {
        // Start always resets the cloth to flags[0].
        clothMat.mainTexture = flags[0];

    }
}
