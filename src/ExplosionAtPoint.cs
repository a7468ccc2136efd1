using System;

[Serializable]
public class ExplosionAtPoint : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform explosionPrefab;

    public virtual void Update()
    {
        // A left click spawns the chosen explosion at this object's position.
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            UnityEngine.Object.Instantiate(explosionPrefab, this.transform.position, UnityEngine.Quaternion.identity);
        }
    }

    public virtual void Main()
    {
    }
}
