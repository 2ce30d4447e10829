// Small working replacement for the pooling asset's PoolingSystem: DestroyAPS destroys, PlayEffect and PlaySound make a
// copy of the effect or sound where it stands and play it (no pool is kept).
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
    public static void DestroyAPS(GameObject myObject)
    {
        Destroy(myObject);
    }

    public static void PlayEffect(GameObject particleEffect, int particlesAmount)
    {
        var copy = Instantiate(particleEffect, particleEffect.transform.position, particleEffect.transform.rotation);
        foreach (var ps in copy.GetComponentsInChildren<ParticleSystem>())
        {
            ps.Play();
            ps.Emit(particlesAmount);
        }
    }

    public static void PlaySound(GameObject soundSource)
    {
        var copy = Instantiate(soundSource, soundSource.transform.position, soundSource.transform.rotation);
        foreach (var source in copy.GetComponentsInChildren<AudioSource>()) source.Play();
    }
}
