/*
 * Draws a row of buttons, one per FX transform, that set the explosionPrefab of this object's
 * ExplosionAtPoint component, plus a slider for game speed.
 */
using System;

[Serializable]
public class GUIEffectPicker : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform[] FX;

    public virtual void OnGUI()
    {
        for (int i = 0; i < FX.Length; i++)
        {
            // Buttons are 120 pixels wide and placed edge to edge, so the third starts at x 240.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect(120 * i, 0, 120, 80), FX[i].gameObject.name))
            {
                Boo.Lang.Runtime.RuntimeServices.SetProperty(this.gameObject.GetComponent("ExplosionAtPoint"), "explosionPrefab", FX[i]);
            }
        }

        // The slider spans the screen width and sets time scale from 0, paused, to 15.
        UnityEngine.Time.timeScale = UnityEngine.GUI.HorizontalSlider(new UnityEngine.Rect(0, 130, UnityEngine.Screen.width, 10), UnityEngine.Time.timeScale, 0, 15);
    }

    public virtual void Main()
    {
    }
}
