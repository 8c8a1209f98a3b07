/*
 * Reskins a background piece once at start for the city chosen in the object named "Manger". It
 * reads CityChanger: city 1 leaves the object as it is, city 2 or 3 tints the object named "BG_4"
 * with a fixed colour, and any other object gets the City2 or City3 sprite. One second later the
 * component turns itself off.
 */
using UnityEngine;


public class ChangeSprite: MonoBehaviour
{
    SpriteRenderer rend;
    public Sprite  City2;
    public Sprite City3;
    Manger Manger;


	void Start ()
    {
        rend = GetComponent<SpriteRenderer>();
        Manger = GameObject.Find("Manger").GetComponent<Manger>();
        
        // Values other than 1, 2 or 3 match no case and leave the renderer untouched.
        switch (Manger.CityChanger)
        {
            case 1:
                break;
            case 2:
                if(this.gameObject.name == "BG_4")
                {
                 rend.color = new Color32(221, 171, 124, 255);
                }
                else
                {
                    rend.sprite = City2;
                }
                break;
            case 3:
                if (this.gameObject.name == "BG_4")
                {
                    rend.color = new Color32(66, 114, 165, 255);
                }
                else
                {
                    rend.sprite = City3;
                }
                break;
        }
       
        // Invoke finds Stop by its string name, so renaming that method quietly stops the call.
        Invoke("Stop",1f);
	}

    void Stop()
    {
        this.enabled = false;
    }
}
