/*
 * Lets the player bite pieces out of this sprite while AppController.isEating is set. Start
 * replaces the sprite with one built on a writable copy of its texture, and each hit on the
 * collider stamps dummyTexture's transparent pixels into that copy as holes. Touch and mouse input
 * both route to EatIt, with detected limiting it to one bite per press.
 */
using UnityEngine;

public class Eating : MonoBehaviour {

	public Texture2D dummyTexture;
	Sprite originalSprite;
	Texture2D originalSpriteTexture,originalTextureDummy,maskedTexture;
	Color colorPixel;
	bool detected;
	// Use this for initialization
	void Awake () {
	
	}
	void Start()
	{
		CreateDummySprite();
	}
	public void CreateDummySprite()
	{
		originalSprite = GetComponent<SpriteRenderer>().sprite;
		originalSpriteTexture = originalSprite.texture;
		int rWidth = originalSpriteTexture.width;
		int rHeight = originalSpriteTexture.height;
		// A separate RGBA32 copy means the bites change only this object's texture, not the
		// asset's.
		originalTextureDummy = new Texture2D(rWidth, rHeight, TextureFormat.RGBA32, false);
		Color[] pixelsBuffer = originalSprite.texture.GetPixels(0, 0, rWidth, rHeight);
		
		originalTextureDummy.SetPixels(pixelsBuffer);
		originalTextureDummy.Apply();
		// The copy keeps the original rect with a centred pivot, which EatIt's
		// centre-minus-half-size maths relies on.
		GetComponent<SpriteRenderer>().sprite = Sprite.Create(originalTextureDummy, originalSprite.rect, new Vector2(0.5f, 0.5f), 100f);
		
		maskedTexture = GetComponent<SpriteRenderer>().sprite.texture;
	}
	// Update is called once per frame
	void Update () {
					if (AppController.isEating) {
				if (Utility.isTouched ()) {
						Vector2 touchPos = Utility.getPositionVector2 ();
						if (Utility.getTouched_Phase2D (0) == TouchPhase.Began && !detected) {
								Collider2D[] col = Physics2D.OverlapPointAll(touchPos);
								for(int i = 0;i < col.Length;i++)
								{
								if(col[i] == GetComponent<Collider2D>())
								{
									
										EatIt (Input.mousePosition);
									
								detected = true;
									break;
								}
								}
								// This second check only plays the eat sound; OverlapPoint returns
								// a single collider, so with several overlapping the bite can
								// happen without the sound.
								if(GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchPos))
								{
									Utility.SoundPoolInitCall(1);
									Debug.Log("add eat sound ");
								}
						} 
					if (Input.GetTouch(0).phase== TouchPhase.Ended || Input.GetTouch(0).phase== TouchPhase.Canceled) {
				if (detected) {
					
					detected = false;
				}
		} 
				} 
		else 
		{
			detected = false;
		}
		// Mouse path for platforms other than Android; any frame without a fresh mouse press
		// clears detected.
		if (Input.GetMouseButtonDown (0)  && Application.platform!=RuntimePlatform.Android) {
			Vector2 touchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if(!detected)
			{
			Collider2D[] col = Physics2D.OverlapPointAll(touchPos);
			for(int i = 0;i < col.Length;i++)
			{
			if(col[i] == GetComponent<Collider2D>())
			{
				
				EatIt (Input.mousePosition);
				break;
			}
		}
			detected=true;
			}
			
			}
		else {
			detected = false;
		}
				}
	}
	void EatIt (Vector2 touchPos)
	{
		Vector2 spriteCenter = Camera.main.WorldToScreenPoint(transform.position);
		Vector2 textureBottomLeft = new Vector2(spriteCenter.x - AppController.getMWidth(maskedTexture.width)/2, spriteCenter.y - AppController.getMHeight(maskedTexture.height)/2);
		Vector2 fingerClicked = new Vector2(touchPos.x - textureBottomLeft.x, touchPos.y - textureBottomLeft.y);
		
		for(int x = 0; x < dummyTexture.width; x++)
		{
			for(int y = 0; y < dummyTexture.height; y++)
			{
				// The click is scaled back to texture pixels, and dummyTexture is centred on it.
				Vector2 currentPixel = new Vector2(AppController.getRWidth(fingerClicked.x) - dummyTexture.width/2 + x, AppController.getRHeight(fingerClicked.y) - dummyTexture.height/2 + y);
				// Only transparent stamp pixels cut holes, and only inside the texture: a 32-pixel
				// stamp at click (10,10) spans -6..25, so columns at or below 0 are skipped.
				if(dummyTexture.GetPixel(x, y).a == 0 && currentPixel.x < maskedTexture.width && currentPixel.x > 0 && currentPixel.y < maskedTexture.height && currentPixel.y > 0)
				{
					colorPixel = maskedTexture.GetPixel(Mathf.FloorToInt(currentPixel.x), Mathf.FloorToInt(currentPixel.y));
					colorPixel.a = 0;
					maskedTexture.SetPixel(Mathf.FloorToInt(currentPixel.x), Mathf.FloorToInt(currentPixel.y), colorPixel);
				}
			}
		}
		// One Apply after the loop uploads all changed pixels at once.
		maskedTexture.Apply();
	}
}
