/*
 * Shows the tower choices for the selected spot. Update lights a button once game.cash reaches its
 * tower's first price, and a click on a lit button sends AddTurret with that color name to the
 * "Turrets" object. Any click then closes the menu. In mode 3, after the first choice only the
 * tower type stored in GlobalVars.weapon is lit again.
 */
using UnityEngine;

public class TurretMenu : MonoBehaviour {

	
	private game g;
	private GameObject t;
	
	public GUITexture arbalet;
	public GUITexture laser;
	public GUITexture catapult;
	public GUITexture hammer;
	public GUITexture magic;
	public Texture2D blue;
	public Texture2D red;
	public Texture2D yellow;
	public Texture2D green;
	public Texture2D morado;

	
	public void Awake(){
		useGUILayout = false;
	}
	
	// Use this for initialization
	public void Start () {
		t = GameObject.Find("Turrets");
		// g is read for prices and for the selected spot, and t receives AddTurret.
		g = (game)t.GetComponent(typeof(game));
	}
	
	// Update is called once per frame
	public void Update () {
		
		PlayerMouseControl();
		
		// The magic button lights only on a spot named "MBase", and the other four light only on
		// any other spot.
		if(game.cash >= g.magic.price[0].x && g.activeObject.name == "MBase"){
			magic.texture = morado;
		}
		else if(g.activeObject.name != "MBase")
			if(GlobalVars.mode ==3){
				// Textures are only set to their lit colors here and are never turned back.
				if(game.cash >= g.catapult.price[0].x)
					if(GlobalVars.weapon == 0 || GlobalVars.weapon == 3)
						catapult.texture = yellow;
				if(game.cash >= g.laser.price[0].x)
					if(GlobalVars.weapon == 0 || GlobalVars.weapon == 2)
						laser.texture = red;
				if(game.cash >= g.arbalet.price[0].x)	
					if(GlobalVars.weapon == 0 || GlobalVars.weapon == 1)
						arbalet.texture = blue;
				if(game.cash >= g.martillo.price[0].x)
					if(GlobalVars.weapon == 0 || GlobalVars.weapon == 4)
						hammer.texture = green;
			}else{
				if(game.cash >= g.catapult.price[0].x)
					catapult.texture = yellow;
				if(game.cash >= g.laser.price[0].x)
					laser.texture = red;
				if(game.cash >= g.arbalet.price[0].x)		
					arbalet.texture = blue;
				if(game.cash >= g.martillo.price[0].x)
					hammer.texture = green;
			}
		}
	
	
	public void PlayerMouseControl() {
		if(Input.GetMouseButtonDown(0)) {
			
			if(GlobalVars.mode ==3){
				// A click counts only on a lit button, because the texture is part of the check.
				// The first pick in mode 3 fixes GlobalVars.weapon as arbalet 1, laser 2, catapult
				// 3 or hammer 4.
				if (arbalet.HitTest(Input.mousePosition) && arbalet.texture== blue) {
					t.SendMessage("AddTurret","blue");
					if(GlobalVars.weapon == 0)
						GlobalVars.weapon = 1;
				} 
				else if (laser.HitTest(Input.mousePosition) &&laser.texture == red) {
					t.SendMessage("AddTurret","red");
					if(GlobalVars.weapon == 0)
						GlobalVars.weapon = 2;
				} 
				
				else if (catapult.HitTest(Input.mousePosition) && catapult.texture==yellow) {
					t.SendMessage("AddTurret","yellow");
					if(GlobalVars.weapon == 0)
						GlobalVars.weapon = 3;
				} 	
				else if (hammer.HitTest(Input.mousePosition) && hammer.texture==green) {
					t.SendMessage("AddTurret","green");
					if(GlobalVars.weapon == 0)
						GlobalVars.weapon = 4;
				} 
				else if (magic.HitTest(Input.mousePosition) && magic.texture==morado) {
					// Magic leaves GlobalVars.weapon unchanged.
					t.SendMessage("AddTurret","morado");
				}
			}else{
				if (arbalet.HitTest(Input.mousePosition) && arbalet.texture== blue) {
					t.SendMessage("AddTurret","blue");
				} 
				else if (laser.HitTest(Input.mousePosition) &&laser.texture == red) {
					t.SendMessage("AddTurret","red");
				} 
				
				else if (catapult.HitTest(Input.mousePosition) && catapult.texture==yellow) {
					t.SendMessage("AddTurret","yellow");
				} 	
				else if (hammer.HitTest(Input.mousePosition) && hammer.texture==green) {
					t.SendMessage("AddTurret","green");
				} 
				else if (magic.HitTest(Input.mousePosition) && magic.texture==morado) {
					t.SendMessage("AddTurret","morado");
				}
			}
			// The menu is destroyed on every click, whether or not a button was hit.
			Destroy(gameObject);
		}	
		
	}
}
