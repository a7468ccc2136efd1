/*
 * Three skill-effect behaviours, each of which spawns a copy of its prefab when it starts. BlueS
 * and GreenS place the copy at BlueVector, an offset from this object that Main computes, so the
 * offset applies only if Main has run before Start. PinkS spawns its copy at its own position and
 * hides it at once. It then spins about the vertical axis and shows or hides the copy when asked.
 */
using System;

[Serializable]
public class BlueS : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject BluePart;

    /// <summary>
    /// Main sets BlueVector when the object is loaded, before Start, so Start spawns at that offset
    /// from this object.
    /// </summary>
    private UnityEngine.Vector3 BlueVector;

    public virtual void Start()
    {
        CallPart();
    }

    public virtual void Update()
    {
    }

    public virtual void CallPart()
    {
        UnityEngine.Object.Instantiate(BluePart, BlueVector, UnityEngine.Quaternion.identity);
    }

    public virtual void Main()
    {
        BlueVector = this.transform.position + new UnityEngine.Vector3(0, -4, -31);
    }
}

[Serializable]
public class GreenS : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject BluePart;

    private UnityEngine.Vector3 BlueVector;

    public virtual void Start()
    {
        CallPart();
    }

    public virtual void Update()
    {
    }

    public virtual void CallPart()
    {
        UnityEngine.Object.Instantiate(BluePart, BlueVector, UnityEngine.Quaternion.identity);
    }

    public virtual void Main()
    {
        // Here the offset is 0.2 units along x, kept in the field named BlueVector.
        BlueVector = this.transform.position + new UnityEngine.Vector3(0.2f, 0, 0);
    }
}

[Serializable]
public class PinkS : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject PinkPart;

    private int speed;

    private int h;

    private UnityEngine.GameObject part;

    public PinkS()
    {
        h = 10;
    }

    public virtual void Start()
    {
        CallPart();
        // The copy exists from the first frame but stays hidden until activePart runs; part is set
        // only here, so activePart and unactivePart rely on Start having run.
        part.SetActive(false);
    }

    public virtual void Update()
    {
        // Scaling by deltaTime makes the turn 30 degrees per second on the y axis, whatever the
        // frame rate.
        this.transform.Rotate(0, 30 * UnityEngine.Time.deltaTime, 0);
    }

    public virtual void CallPart()
    {
        part = (UnityEngine.GameObject) UnityEngine.Object.Instantiate(PinkPart, this.transform.position, UnityEngine.Quaternion.identity);
    }

    public virtual void activePart()
    {
        part.SetActive(true);
    }

    public virtual void unactivePart()
    {
        part.SetActive(false);
    }

    public virtual void Main()
    {
    }
}
