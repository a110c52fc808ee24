// The start: does the host's part for one round, as Unity would with the scenes. It builds their
// objects with blank placeholder art, taps them as a player would, sends the pouring clip's
// events, and prints what the game does.
using System;
using System.Linq;
using UnityEngine;

GameObject Obj(string name, GameObject parent = null)
{
	GameObject o = new GameObject(name);
	o.transform.parent = parent == null ? null : parent.transform;
	return o;
}

// The flavour scene: one flavour button with its lock overlay, its cane and next.
Application.loadedLevel = 2;
GameObject next = Obj("next"), cane = Obj("cane"), button = Obj("flavour 1");
next.SetActive(false);
Obj("cane lock", cane);
Obj("lock", button);
button.AddComponent<Collider2D>();
button.AddComponent<AudioSource>();
FlavourSelected flavour = button.AddComponent<FlavourSelected>();
flavour.flavourNumber = 1;
flavour.next = next;
flavour.mySugarCane = cane;
flavour.otherSugarCane = new GameObject[0];
Engine.Tap(0, 0);
Console.WriteLine("flavorSelected: " + AppController.flavorSelected);

// The making scene: the cane pours, then spins by taps.
Application.LoadLevel(3);
Engine.Frame();
GameObject pouring = Obj("pouring"), hand = Obj("hand"), spin = Obj("spin"), spinSound = Obj("spin sound");
spin.AddComponent<SpriteRenderer>();
spinSound.AddComponent<AudioSource>();
cane = Obj("cane");
cane.AddComponent<Collider2D>();
cane.AddComponent<SpriteRenderer>();
cane.AddComponent<AudioSource>();
Animator animator = cane.AddComponent<Animator>();
SugarCane sugarCane = cane.AddComponent<SugarCane>();
sugarCane.sugarCanes = new[] { Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100f) };
sugarCane.sprites = sugarCane.sugarCanes;
sugarCane.pouring = pouring;
sugarCane.hand = hand;
sugarCane.next = Obj("next");
sugarCane.scalling = spin;
sugarCane.cottonCandySound = spinSound;
sugarCane.limitTouches = 5;
sugarCane.rotator = true;
Engine.Frame();
cane.SendMessage("PouringStart");
Engine.Run(3.1f);
Console.WriteLine("animator triggers: " + string.Join(", ", animator.triggers));
cane.SendMessage("PouringEnd");
for (int i = 0; i < 5; i++)
{
	Engine.Tap(0, 0);
}

// The eating scene: tap to eat, then two bites of a 200 x 200 candy.
Application.LoadLevel(4);
Engine.Frame();
Obj("tap to eat", Obj("tap to eat panel")).AddComponent<TapToEat>();
GameObject candy = Obj("candy");
Texture2D candyTexture = new Texture2D(200, 200);
candyTexture.SetPixels(Enumerable.Repeat(new Color(1, 1, 1, 1), 200 * 200).ToArray());
candy.AddComponent<SpriteRenderer>().sprite = Sprite.Create(candyTexture, new Rect(0, 0, 200, 200), new Vector2(0.5f, 0.5f), 100f);
candy.AddComponent<Collider2D>().size = new Vector2(2, 2);
candy.AddComponent<Eating>().dummyTexture = new Texture2D(30, 30);
Engine.Tap(0, -4);
Engine.Tap(0.5f, 0.5f);
Engine.Tap(-0.4f, 0.2f);
Console.WriteLine("GamePlayed: " + PlayerPrefs.GetInt("GamePlayed"));
Console.WriteLine("candy pixels bitten: " + candy.GetComponent<SpriteRenderer>().sprite.texture.GetPixels().Count(p => p.a == 0));
