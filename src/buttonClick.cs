/*
 * Draws two immediate-mode GUI buttons, one showing a texture and one showing text, and logs which
 * kind was clicked.
 */
using System;

[Serializable]
public class buttonClick : UnityEngine.MonoBehaviour
{
    public UnityEngine.Texture btnTexture;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 10, 50, 50), btnTexture))
        {
            UnityEngine.Debug.Log("Clicked the button with an image");
        }

        // The text button starts 10 pixels below the bottom of the 50-pixel image button.
        if (UnityEngine.GUI.Button(new UnityEngine.Rect(10, 70, 50, 30), "Click"))
        {
            UnityEngine.Debug.Log("Clicked the button with text");
        }
    }

    public virtual void Main()
    {
    }
}
