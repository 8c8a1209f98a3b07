/*
 * On click, calls MethodName on Reciver through SendMessage; a missing method raises no error.
 */
using UnityEngine;

public class SASendMessageOnClick : SAOnClickAction
{
    public GameObject Reciver;
    public string MethodName;

    protected override void OnClick()
    {
        Reciver.SendMessage(MethodName, SendMessageOptions.DontRequireReceiver);
    }
}
