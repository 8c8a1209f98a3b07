/*
 * In Awake, shows this object if the system language is Arabic and hides EnglishShange; otherwise
 * it does the reverse.
 */
using UnityEngine;

public class EnglishArabicChanger : MonoBehaviour
{
    public GameObject EnglishShange;

	void Awake ()
    {



        if(Application.systemLanguage == SystemLanguage.Arabic)
        {
            EnglishShange.SetActive(false);
            gameObject.SetActive(true);
           
        }
        else
        {
            gameObject.SetActive(false);
            EnglishShange.SetActive(true);
         
        }


	}

void Update () {
	
	}
}
