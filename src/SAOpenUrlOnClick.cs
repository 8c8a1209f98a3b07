/*
 * Opens url through Application.OpenURL when the attached button is clicked.
 */
using UnityEngine;

public class SAOpenUrlOnClick : SAOnClickAction
{

    public string url;

    protected override void OnClick()
    {
        Application.OpenURL(url);
    }
}
