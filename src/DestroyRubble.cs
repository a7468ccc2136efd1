/*
 * Start runs as a coroutine: it waits time seconds, stops emission on every listed emitter, then
 * waits maxTime more and destroys this object.
 */
using System;

[Serializable]
public class DestroyRubble : UnityEngine.MonoBehaviour
{
    public float maxTime = 3;

    public UnityEngine.ParticleEmitter[] particleEmitters;

    public float time;

    public virtual System.Collections.IEnumerator Start()
    {
        yield return new UnityEngine.WaitForSeconds(time);
        for (int emitterIndex = 0; emitterIndex < particleEmitters.Length; emitterIndex++)
        {
            particleEmitters[emitterIndex].emit = false;
        }
        // The object is destroyed maxTime seconds after emission stops, 3 by default.
        yield return new UnityEngine.WaitForSeconds(maxTime);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
