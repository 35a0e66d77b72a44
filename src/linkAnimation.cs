/*
 * Each frame, reads the player's state from the LinkWalker on the object tagged Player, then sets
 * this renderer's texture offset and scale to show one cell of a sprite sheet. It also shows or
 * hides the sword, item and triforce objects. Every SetSpriteAnimation call overwrites the offset,
 * so later checks win: death beats triforce, item, stairs and walking. linkTurn keeps the last
 * facing from frame to frame.
 */
using UnityEngine;

public class linkAnimation : MonoBehaviour {
	public int colCount = 4;
	public int rowCount = 4;
	 
	public int rowNumber;
	public object link;
	public int colNumber;
	 
	public int totalCells;
	public int fps;
	public Vector2 offset;
	
	public GameObject swordUp;
	public GameObject swordDown;
	public GameObject swordRight;
	public GameObject swordLeft;
	
	public GameObject item;

	public GameObject triforce;
	
	// External factors
	public int upDownAnim;
	public int leftRightAnim;
	/// <summary>
	/// Last facing: 0 down, 1 left, 2 up, 3 right, as the idle attack's sword choice shows;
	/// doubled, it picks the idle cell.
	/// </summary>
	public int linkTurn;
	
	public bool itemAnim;
	public bool triforceAnim;
	public bool hurtAnim;
	public bool attackAnim;
	public bool deathAnim;
	public int stairsAnim = 0;
	public bool stairsTimer = false;
	/// <summary>
	/// Time.time when the current stairs state began; stairsTimer latches it once per entry and is
	/// cleared when stairsAnim returns to 0.
	/// </summary>
	public float stairsTime = 0f;
	/// <summary>
	/// Set during the hurt flash so the green texture and neutral emission are restored once, when
	/// hurt ends.
	/// </summary>
	public bool hurting;

	public Texture greyLink;
	public Texture greenLink;

	public void  Update (){
		link = (LinkWalker)GameObject.FindWithTag ("Player").GetComponent(typeof(LinkWalker));
		
		upDownAnim = (int)((LinkWalker)link).upDown;
		leftRightAnim = (int)((LinkWalker)link).leftRight;
		attackAnim = ((LinkWalker)link).attack;
		hurtAnim = ((LinkWalker)link).enemy;
		stairsAnim = ((LinkWalker)link).stairs;
		itemAnim = ((LinkWalker)link).item;
		triforceAnim = ((LinkWalker)link).triforce;
		deathAnim = ((LinkWalker)link).death;

		if (upDownAnim < 0) {
			SetSpriteAnimation(colCount * 2, rowCount * 2, 0, 0, 2, fps);
			linkTurn = 0;

			if (attackAnim){
				SetSpriteAnimation(colCount * 2, rowCount * 2, 8, 0, 1, fps);
				swordDown.active = true;
			} else swordDown.active = false;
		} else if (upDownAnim > 0){
			SetSpriteAnimation(colCount * 2, rowCount * 2, 4, 0, 2, fps);
			linkTurn = 2;
			
			if (attackAnim){
				SetSpriteAnimation(colCount * 2, rowCount * 2, 12, 0, 1, fps);
				swordUp.active = true;
			} else swordUp.active = false;
		} else if (leftRightAnim < 0) {
			SetSpriteAnimation(colCount * 2 , rowCount * 2, 2, 0, 2, fps);
			linkTurn = 1;
			
			if (attackAnim){
				SetSpriteAnimation(colCount * 2 , rowCount * 2, 10, 0, 1, fps);
				swordLeft.active = true;
			} else swordLeft.active = false;
		} else if (leftRightAnim > 0){
			SetSpriteAnimation(colCount * 2, rowCount * 2, 6, 0, 2, fps);
			linkTurn = 3;
			if (attackAnim){
				SetSpriteAnimation(colCount * 2, rowCount * 2, 14, 0, 1, fps);
				swordRight.active = true;
			} else swordRight.active = false;
		} else{
			// Standing still uses one cell at fps 1, so the frame holds; e.g. linkTurn 3 gives
			// cell 6, the right-walk start.
			SetSpriteAnimation(colCount * 2, rowCount * 2, linkTurn * 2, 0, 1, 1);
			if (attackAnim){
				// Attack cells sit 8 past the matching walk cells, e.g. facing left gives 2 + 8 =
				// 10, as the moving-left attack uses.
				SetSpriteAnimation(colCount * 2, rowCount * 2, (linkTurn * 2) + 8, 0, 1, fps);
				if (linkTurn == 0) swordDown.active = true;
				if (linkTurn == 1) swordLeft.active = true;
				if (linkTurn == 2) swordUp.active = true;
				if (linkTurn == 3) swordRight.active = true;	
			} else{
				swordUp.active = false;
				swordDown.active = false;
				swordLeft.active = false;
				swordRight.active = false;
			}
		}
		
		if (hurtAnim) {
			GetComponent<Renderer>().material.mainTexture = greyLink;
			// The int overload excludes 3, so r is 0, 1 or 2: one channel stays at 0.5 while the
			// other two flicker between 0 and 0.5.
			int r = Random.Range (0, 3);
			if (r == 0) GetComponent<Renderer>().material.SetColor("_Emission",new Color(.5f, Random.Range(0f, .5f), Random.Range(0f, .5f), 1));
			else if (r == 1) GetComponent<Renderer>().material.SetColor("_Emission",new Color(Random.Range(0f, .5f), .5f, Random.Range(0f, .5f), 1));
			else GetComponent<Renderer>().material.SetColor("_Emission",new Color(Random.Range(0f, .5f), Random.Range(0f, .5f), .5f, 1));
			hurting = true;
		}

		if (!hurtAnim) {
			if (hurting) {
				GetComponent<Renderer>().material.mainTexture = greenLink;
				GetComponent<Renderer>().material.SetColor("_Emission",new Color(.5f, .5f, .5f, 1));
				hurting = false;
			}
		}

		if (stairsAnim == 1) {
			SetSpriteAnimation(colCount * 2, rowCount * 2, 4, 0, 2, fps);
			linkTurn = 2;
			if (!stairsTimer) {
				stairsTime = Time.time;
				stairsTimer = true;
			}
		}

		if (stairsAnim == 2) {
			SetSpriteAnimation(colCount * 2, rowCount * 2, 0, 0, 2, fps);
			linkTurn = 0;
			if (!stairsTimer) {
				stairsTime = Time.time;
				stairsTimer = true;
			}
		}

		if (stairsAnim == 0) stairsTimer = false;

		if (itemAnim) {
			SetSpriteAnimation(colCount * 2, rowCount * 2, 0, 2, 1, fps);
			item.active = true;
			linkTurn = 0;
		} else item.active = false;

		if (triforceAnim) {
			SetSpriteAnimation(colCount * 2, rowCount * 2, 0, 3, 1, fps);
			triforce.active = true;
			linkTurn = 0;
		} else triforce.active = false;

		if (deathAnim) SetSpriteAnimation(colCount * 2, rowCount * 2, 14, 2, 4, fps);

	}

	public void  SetSpriteAnimation ( int colCount  ,   int rowCount  ,   int rowNumber  ,   int colNumber  ,     int totalCells  ,     int fps  ){
		
		// With fps 6 at 2.5 s, index is 15; with totalCells 2 it wraps to 1.
		int index  =  (int)(Time.time     *      fps);
		index  =  index  %  totalCells;

		Vector2 size  =  new Vector2 (1.0f   /   colCount, 1.0f   /   rowCount);

		int uIndex  =  index  %  colCount;
		int vIndex  =  index   /   colCount;

		// rowNumber shifts the vertical cell and colNumber the horizontal one, whose step is
		// doubled. With 8 by 8, index 1 and rowNumber 4: (1 × 0.125 × 2, 0.875 − 0.5) = (0.25,
		// 0.375). On stairs, Mathf.Lerp clamps its time to 0..1, sliding the frame one cell height
		// over the second after stairsTime.
		if (stairsAnim == 1) offset  =  new Vector2((uIndex+colNumber) * size.x * 2, (1.0f - size.y) - ((vIndex+rowNumber + Mathf.Lerp(0f, -1f, Time.time - stairsTime))*size.y));
		else if (stairsAnim == 2) offset  =  new Vector2((uIndex+colNumber) * size.x * 2, (1.0f - size.y) - ((vIndex+rowNumber + Mathf.Lerp(-1f, 0f, Time.time - stairsTime))*size.y));
        else offset  =  new Vector2 ((uIndex + colNumber) * size.x * 2, (1.0f - size.y) - (vIndex+rowNumber)*size.y);

		GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", offset);
		GetComponent<Renderer>().material.SetTextureScale  ("_MainTex", size);
	}


}
