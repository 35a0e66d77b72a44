/*
 * Shows the master's life as one of seven textures and, outside level 2, fits the meter to a 4:3
 * area of the screen.
 */
using UnityEngine;

[System.Serializable]
public class LifeMeter : MonoBehaviour
{

	public object master;
	public Texture2D life0;
	public Texture2D life1;
	public Texture2D life2;
	public Texture2D life3;
	public Texture2D life4;
	public Texture2D life5;
	public Texture2D life6;
	public int totalLife;
	public float currentRatio;

	public virtual void  Start (){
		
		master = GameObject.FindWithTag ("Master").GetComponent("Master");
		
		currentRatio = (float)Screen.width / Screen.height;
		
		// width is the width of a 4:3 area at the current screen height, and widthShare is its
		// fraction of the real width: at 1920x1080, 1440/1920 = 0.75.
		float width = Screen.height * 1.3333f;
		
		
		float widthShare = width / Screen.width;
		
		if (((dynamic)master).level != 2) {
			
			// The viewport x and horizontal scale shrink with widthShare: 0.75 gives x 0.8075 and
			// scale 0.375, while a 4:3 screen gives about 0.91 and 0.5.
			float meterX = 0.50f + 0.41f * widthShare;
			transform.position = new Vector3(meterX, transform.position.y, transform.position.z);
			float meterScale = 0.5f * widthShare;
			transform.localScale = new Vector3(meterScale, transform.localScale.y, transform.localScale.z);
		}
	}

	// Update is called once per frame
	public virtual void  Update (){	
		
		totalLife = ((dynamic)master).life;
		
		
		// Only life values 0 to 6 change the texture; any other value keeps the last texture
		// shown.
		int lifeCount = totalLife;
		if (lifeCount == 6)
			GetComponent<GUITexture>().texture = life6;
		else
		{
			if (lifeCount == 5)
				GetComponent<GUITexture>().texture = life5;
			else
			{
				if (lifeCount == 4)
					GetComponent<GUITexture>().texture = life4;
				else
				{
					if (lifeCount == 3)
						GetComponent<GUITexture>().texture = life3;
					else
					{
						if (lifeCount == 2)
							GetComponent<GUITexture>().texture = life2;
						else
						{
							if (lifeCount == 1)
								GetComponent<GUITexture>().texture = life1;
							else
							{
								if (lifeCount == 0)
									GetComponent<GUITexture>().texture = life0;
							}
						}
					}
				}
			}
		}
	}
}
