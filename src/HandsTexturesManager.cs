using UnityEngine;

public class HandsTexturesManager : MonoBehaviour
{

    public Texture[] handTextures;
    public Material material;


	// Use this for initialization
	void Start ()
    {
        DontDestroyOnLoad(gameObject);
        if (Gen.Country - 1 < 0)
            return;
    }
    
    // Update is called once per frame
	void Update ()
    {
        material.mainTexture = handTextures[Gen.Country - 1];
    }
}
