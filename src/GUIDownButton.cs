/*
 * Button with no actions; GUIMoveConnector reads its isPressed.
 */
using UnityEngine;

public class GUIDownButton : GUIButton {

    protected override void OnButtonDown()
    {
       
    }
    protected override void OnButton()
    {
    }
    protected override void OnButtonUp()
    {

    }
}
