/*
 * Grid cell for an achievement whose Show and Hide switch collider and sprite renderer together,
 * so a hidden icon neither draws nor receives clicks.
 */
using UnityEngine;

public class Achievement_Icon : GridOption {

	private AchievementData _data;

    public tk2dSprite sprite;

    public BoxCollider collider;
	

    public override void Init( object data ) {
		
       // The cast throws if data is anything other than an AchievementData.
       _data = (AchievementData)data;
	}

   public override void Setup() {

	}

   public override void Show() {
        collider.enabled = true;
        sprite.GetComponent<Renderer>().enabled = true;
	}

   public override void Hide() {
        collider.enabled = false;
        sprite.GetComponent<Renderer>().enabled = false;
	}

	
}
