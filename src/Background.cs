/*
 * At start, picks one of the textures at random, puts it on the tile material and gives that
 * material to the image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Background : MonoBehaviour
{
    public Material BackgroundTile;
    public Texture2D[] textures;
    public Image Image;

    private void Start () {
        int rand = UnityEngine.Random.Range(0, textures.Length);
        BackgroundTile.mainTexture = textures[rand];
        Image.material = BackgroundTile;
    }

    // Update is called once per frame
    private void Update ()
    {
		
	}
}
